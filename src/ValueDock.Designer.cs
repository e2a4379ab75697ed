namespace sollavex
{
   partial class ValueDock
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueDock));
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
         this.textBox1 = new System.Windows.Forms.TextBox();
         this.dataGridView1 = new System.Windows.Forms.DataGridView();
         this.toolStrip1 = new System.Windows.Forms.ToolStrip();
         this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
         this.vToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.vToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
         this.vToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
         this.vToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
         this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
         this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
         this.toolStrip1.SuspendLayout();
         this.SuspendLayout();
         // 
         // textBox1
         // 
         resources.ApplyResources(this.textBox1, "textBox1");
         this.textBox1.Name = "textBox1";
         this.textBox1.ReadOnly = true;
         // 
         // dataGridView1
         // 
         this.dataGridView1.AllowUserToAddRows = false;
         this.dataGridView1.AllowUserToDeleteRows = false;
         this.dataGridView1.AllowUserToOrderColumns = true;
         this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         resources.ApplyResources(this.dataGridView1, "dataGridView1");
         this.dataGridView1.Name = "dataGridView1";
         this.dataGridView1.ReadOnly = true;
         dataGridViewCellStyle1.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle1;
         this.dataGridView1.RowTemplate.Height = 27;
         // 
         // toolStrip1
         // 
         this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton1});
         resources.ApplyResources(this.toolStrip1, "toolStrip1");
         this.toolStrip1.Name = "toolStrip1";
         // 
         // toolStripDropDownButton1
         // 
         this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vToolStripMenuItem,
            this.vToolStripMenuItem1,
            this.vToolStripMenuItem2,
            this.vToolStripMenuItem3});
         resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
         this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
         // 
         // vToolStripMenuItem
         // 
         this.vToolStripMenuItem.Name = "vToolStripMenuItem";
         resources.ApplyResources(this.vToolStripMenuItem, "vToolStripMenuItem");
         this.vToolStripMenuItem.Click += new System.EventHandler(this.vToolStripMenuItem_Click);
         // 
         // vToolStripMenuItem1
         // 
         this.vToolStripMenuItem1.Name = "vToolStripMenuItem1";
         resources.ApplyResources(this.vToolStripMenuItem1, "vToolStripMenuItem1");
         this.vToolStripMenuItem1.Click += new System.EventHandler(this.vToolStripMenuItem1_Click);
         // 
         // vToolStripMenuItem2
         // 
         this.vToolStripMenuItem2.Name = "vToolStripMenuItem2";
         resources.ApplyResources(this.vToolStripMenuItem2, "vToolStripMenuItem2");
         this.vToolStripMenuItem2.Click += new System.EventHandler(this.vToolStripMenuItem2_Click);
         // 
         // vToolStripMenuItem3
         // 
         this.vToolStripMenuItem3.Name = "vToolStripMenuItem3";
         resources.ApplyResources(this.vToolStripMenuItem3, "vToolStripMenuItem3");
         this.vToolStripMenuItem3.Click += new System.EventHandler(this.vToolStripMenuItem3_Click);
         // 
         // toolStripDropDownButton2
         // 
         this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         resources.ApplyResources(this.toolStripDropDownButton2, "toolStripDropDownButton2");
         this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
         // 
         // toolStripSeparator1
         // 
         this.toolStripSeparator1.Name = "toolStripSeparator1";
         resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
         // 
         // toolStripButton2
         // 
         this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
         this.toolStripButton2.Name = "toolStripButton2";
         this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
         // 
         // toolStripButton3
         // 
         this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
         this.toolStripButton3.Name = "toolStripButton3";
         this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
         // 
         // toolStripButton1
         // 
         this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
         this.toolStripButton1.Name = "toolStripButton1";
         this.toolStripButton1.Click += new System.EventHandler(this.toolStripButtonExport_Click);
         // 
         // ValueDock
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CloseButtonVisible = false;
         this.Controls.Add(this.dataGridView1);
         this.Controls.Add(this.textBox1);
         this.Controls.Add(this.toolStrip1);
         this.Name = "ValueDock";
         ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
         this.toolStrip1.ResumeLayout(false);
         this.toolStrip1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private System.Windows.Forms.TextBox textBox1;
      private System.Windows.Forms.DataGridView dataGridView1;
      private System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.ToolStripButton toolStripButton1;
      private System.Windows.Forms.ToolStripButton toolStripButton2;
      private System.Windows.Forms.ToolStripButton toolStripButton3;
      private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
      private System.Windows.Forms.ToolStripMenuItem vToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem vToolStripMenuItem1;
      private System.Windows.Forms.ToolStripMenuItem vToolStripMenuItem2;
      private System.Windows.Forms.ToolStripMenuItem vToolStripMenuItem3;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
   }
}
