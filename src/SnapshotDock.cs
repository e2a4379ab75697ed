/*
 * Shows a 5×4 grid of 20 snapshot slots read back from a connected instrument, with a context menu
 * per slot. A download queues three text queries per slot on the shared transmit queue. The
 * replies come back through SnapshotDataAdd, which decodes hex image bytes into the slot named by
 * DownloadSlotNum, and SnapshotPhaseDataAdd, which stores parsed PhaseData by the index in the
 * reply. BmpRefresh turns each slot's byte buffer into a picture or a blank placeholder. It
 * marshals to the UI thread, so it can be called from the reply-handling side. Slot numbers are
 * 1-based on the wire and 0-based in the arrays and picture box tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using WeifenLuo.WinFormsUI.Docking;

namespace sollavex {
    public class SnapshotDock : DockContent {
        /// <summary>
        /// These three arrays run in parallel, indexed 0–19 by slot. A null entry means that slot
        /// has never been requested or received.
        /// </summary>
        readonly List<byte>[] _bmpsData = new List<byte>[20];
        readonly PictureBox[] _pboxs = new PictureBox[20];
        readonly PhaseData[] _phaseData = new PhaseData[20];
        private Bitmap _bmp = null;
        /// <summary>
        /// Zero-based slot that incoming image bytes are appended to. It is set by each
        /// SnapshotDownload call and read by SnapshotDataAdd.
        /// </summary>
        public int DownloadSlotNum = 0;

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private Panel panel1;
        private Label label1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem saveImageToolStripMenuItem;
        private ToolStripMenuItem exportMeasurementDataToolStripMenuItem;
        private ToolStripMenuItem export3PhaseMeasurementDataToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;

        public SnapshotDock() {
            InitializeComponent();
            for(int i = 0; i < 20; i++) {
                // Slot i goes to column i % 5 and row i / 5 in 160×98 cells, so slot 7 lands at
                // (320, 98). Tag holds i so the menu handlers can find the slot's arrays.
                _pboxs[i] = new PictureBox {
                    Location = new System.Drawing.Point(i % 5 * (160), i / 5 * (98)),
                    Name = "pic" + i.ToString(CultureInfo.InvariantCulture),
                    Tag = i,
                };
                _pboxs[i].DoubleClick += PB_DoubleClick;
                _pboxs[i].ContextMenuStrip = contextMenuStrip1;
                panel1.Controls.Add(_pboxs[i]);
            }
            foreach(var pb in _pboxs) {
                pb.Size = new Size(160, 98);
                pb.SizeMode = PictureBoxSizeMode.StretchImage;
                pb.TabStop = false;
                pb.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        private void PB_DoubleClick(object sender, EventArgs e) {
        }

        /// <summary>
        /// Starts a fresh download for a 1-based slot. It empties or creates the slot's byte buffer
        /// so new hex data is not appended to an old image, then queues the DATA, METER and PHASE
        /// queries tagged with the 0-based slot.
        /// </summary>
        public void SnapshotDownload(int slotNum) {
            if(_bmpsData.Length < DownloadSlotNum) {
                return;
            }
            DownloadSlotNum = slotNum - 1;
            if(_bmpsData != null) {
                if(_bmpsData[DownloadSlotNum] != null) {
                    _bmpsData[DownloadSlotNum].Clear();
                } else {
                    _bmpsData[DownloadSlotNum] = new List<byte>();
                }
            }

            Program.main.TxQue.Add(new Packet
            {
                Str = "MEMory:SNAPshot:DATA? " + slotNum + "\r\n",
                Tag = DownloadSlotNum,
            });

            Program.main.TxQue.Add(new Packet
            {
                Str = "MEMory:SNAPshot:METER? " + slotNum + "\r\n",
                Tag = DownloadSlotNum,
            });

            Program.main.TxQue.Add(new Packet
            {
                Str = "MEMory:SNAPshot:PHASE? " + slotNum + "\r\n",
                Tag = DownloadSlotNum,
            });

        }

        /// <summary>
        /// Draws a 240×146 placeholder with the slot number, for example "No. 01 Blank" for Tag 0.
        /// The old image is disposed only after the new one is assigned, so the box never shows a
        /// disposed image.
        /// </summary>
        public void BlankImg(PictureBox pb) {
            var img = new Bitmap(240, 146);
            var g = Graphics.FromImage(img);
            g.Clear(Color.White);
            Brush brush = new SolidBrush(Color.FromArgb(0x00, 0x7c, 0xb6));
            Font f = new Font(new FontFamily("Segoe UI"), 18, FontStyle.Regular, GraphicsUnit.Pixel);
            PointF p = new PointF(65, 58);
            g.DrawString("No. " + ((int)pb.Tag + 1).ToString("00") + " Blank", f, brush, p);
            g.Dispose(); brush.Dispose(); f.Dispose();
            var replaced = pb.Image;
            pb.Image = img;
            replaced?.Dispose();
            pb.Update();
        }

        /// <summary>
        /// Cuts a string into fixed-size chunks and drops any incomplete tail. For "0a1" with size
        /// 2 it yields only "0a".
        /// </summary>
        static IEnumerable<string> Split(string str, int chunkSize) {
            return Enumerable.Range(0, str.Length / chunkSize)
                .Select(i => str.Substring(i * chunkSize, chunkSize));
        }

        /// <summary>
        /// Only a buffer of exactly 4734 bytes is decoded as a bitmap. Slots that are null or hold
        /// any other count get the placeholder.
        /// </summary>
        private void BmpRefresh() {
            for(int i = 0; i < 20; i++) {
                if(_bmpsData[i] == null) {
                    // Invoke blocks until the delegate has run on the UI thread, so the captured
                    // loop variable still holds this iteration's index.
                    Invoke(new MethodInvoker(() =>
                    {
                        BlankImg(_pboxs[i]);
                    }));
                } else if(_bmpsData[i].Count == 4734) {
                    // The stream stays open for the bitmap's lifetime, as GDI+ reads from it when drawing and saving.
                    _bmp = new Bitmap(new MemoryStream(_bmpsData[i].ToArray()));

                    Invoke(new MethodInvoker(() =>
                    {
                        _pboxs[i].Image = _bmp;
                    }));
                } else {
                    Invoke(new MethodInvoker(() =>
                    {
                        BlankImg(_pboxs[i]);
                    }));
                }
            }
        }

        public void SnapshotDataAdd(string valStr) {
            // An empty reply or a blank-slot reply ends the exchange by redrawing every slot from
            // the buffers received so far.
            if(valStr == "" || valStr.Contains("Blank Slot")) {
                BmpRefresh();
                return;
            }
            
            if(this.IsHandleCreated && !this.IsDisposed) {
                // A data line carries a sequence number and a lowercase hex payload. The number
                // drives the progress bar, and each two-character pair becomes one byte, so "ff00"
                // appends 255 and 0.
                var regex = new Regex("\"S\",(?<idx>[0-9]+),\"(?<hex>[0-9a-f]+)\"");
                var match = regex.Match(valStr);
                if(match.Success) {
                    //データ
                    try{
                        int idx = int.Parse(match.Groups["idx"].Value, CultureInfo.InvariantCulture);
                        Program.main.WaitWindowProgressVal = idx;
                        foreach(var hexPair in Split(match.Groups["hex"].Value, 2)) {
                            _bmpsData[DownloadSlotNum].Add(Convert.ToByte(hexPair, 16));
                        }
                    }
                    catch(Exception) {
                        throw;
                    }
                } else {
                    // A header line with index -1 and a CNT value sets the progress maximum and
                    // restarts the progress at 0 before the data lines arrive.
                    regex = new Regex("\"S\",-1,\"CNT\",(?<cnt>[0-9]+)");
                    match = regex.Match(valStr);
                    if(match.Success) {
                        try{
                            Program.main.WaitWindowProgressMax = int.Parse(match.Groups["cnt"].Value, CultureInfo.InvariantCulture);
                            Program.main.WaitWindowProgressVal = 0;
                        }
                        catch(Exception) {
                            throw;
                        }
                    }
                }

            }
        }

        public void SnapshotPhaseDataAdd(string valStr) {
            if(this.IsHandleCreated && !this.IsDisposed) {
                var regex = new Regex("\"P\",(?<idx>[0-9]+),");
                var match = regex.Match(valStr);
                if(match.Success) {
                    //データ
                    try{
                        // The reply's index is 1-based, so index 1 goes to _phaseData[0]. Unlike
                        // image data, this does not depend on DownloadSlotNum.
                        int idx = int.Parse(match.Groups["idx"].Value, CultureInfo.InvariantCulture);
                        _phaseData[idx - 1] = new PhaseData(valStr);
                    }
                    catch(Exception) {
                        throw;
                    }
                }
            }

        }

        private void toolStripButton1_Click(object sender, EventArgs e) {
            // slot2は1から
            BmpRefresh();
            // Slots are requested as 1 to 20, because SnapshotDownload subtracts one itself.
            for(var i = 0; i < 20; i++) {
                SnapshotDownload(i + 1);
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
        }


        private void exportMeasurementDataToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void export3PhaseMeasurementDataToolStripMenuItem_Click(object sender, EventArgs e) {
            var menu = sender as ToolStripMenuItem;
            if(menu == null) { return; }
            var contextMenu = menu.GetCurrentParent() as ContextMenuStrip;
            if(contextMenu == null) { return; }
            var pb = contextMenu.SourceControl as PictureBox;
            if(pb == null) { return; }
            if(pb.Image == null) { return; }
            int idx = (int)pb.Tag;
            if(_phaseData[idx] == null) { return; }
            new ExportPhaseData(_phaseData[idx]).ShowDialog();
        }

        private void saveImageToolStripMenuItem_Click(object sender, EventArgs e) {
            var menu = sender as ToolStripMenuItem;
            if(menu == null) { return; }
            var contextMenu = menu.GetCurrentParent() as ContextMenuStrip;
            if(contextMenu == null) { return; }
            var pb = contextMenu.SourceControl as PictureBox;
            if(pb == null) { return; }
            if(pb.Image == null) { return; }
            int idx = (int)pb.Tag;
            if(_bmpsData[idx] == null) { return; }

            // The image is cloned and redrawn into a new 32bpp ARGB bitmap, and that copy is
            // written as PNG. The picture box keeps its own image untouched.
            Image srcPict = (Image)pb.Image.Clone();
            // 大きさ、ピクセル形式から描画先メモリイメージを作成する。
            Bitmap dstBitmap = new Bitmap(srcPict.Width, srcPict.Height, PixelFormat.Format32bppArgb);

            using(Graphics graphics = Graphics.FromImage(dstBitmap)) {
                // 元画像(srcPict)を描画先メモリ画像サイズに合わせて(0,0)から描画する。
                graphics.DrawImage(srcPict, new Rectangle(0, 0, dstBitmap.Width, dstBitmap.Height));
            }

            var saveFileDialog1 = new SaveFileDialog
            {
                FileName = "Screen_" + (idx + 1) + ".png",
                Filter = "png files (*.png)|*.png",
                FilterIndex = 2,
                RestoreDirectory = true
            };
            if(saveFileDialog1.ShowDialog() == DialogResult.OK) {
                dstBitmap.Save(saveFileDialog1.FileName, ImageFormat.Png);
            }
            srcPict.Dispose(); dstBitmap.Dispose(); saveFileDialog1.Dispose();
        }

        /// <summary>
        /// Items are addressed by position, so they rely on the AddRange order in
        /// InitializeComponent: 0 save image, 1 measurement export, 2 three-phase export, 3
        /// download or refresh.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e) {
            var menu = sender as ContextMenuStrip;
            if(menu == null) { return; }
            int idx = (int)menu.SourceControl.Tag;
            if(_bmpsData == null || _bmpsData[idx] == null) {
                menu.Items[0].Enabled = false;
                menu.Items[3].Text = Properties.Resources.SnapshotDock_contextMenuStrip1_Opening_Download;
            }
            else {
                // Saving is enabled only for a slot whose buffer holds a complete 4734-byte image.
                // Item 3 reads Download for a slot never requested and Refresh otherwise.
                menu.Items[0].Enabled = _bmpsData[idx].Count == 4734;
                menu.Items[3].Text = Properties.Resources.SnapshotDock_contextMenuStrip1_Opening_Refresh;
            }
            // The measurement export item is hidden each time the menu opens.
            menu.Items[1].Visible = false;
            if(_phaseData == null) {
                menu.Items[2].Enabled = false;
            }
            else {
                menu.Items[2].Enabled = _phaseData[idx] != null;
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e) {
            var menu = sender as ToolStripMenuItem;
            if(menu == null) { return; }
            var contextMenu = menu.GetCurrentParent() as ContextMenuStrip;
            if(contextMenu == null) { return; }
            var pb = contextMenu.SourceControl as PictureBox;
            if(pb == null) { return; }
            int idx = (int)pb.Tag;
            // Re-requests only the slot that was right-clicked, converting its 0-based tag back to
            // the 1-based wire number.
            SnapshotDownload(idx + 1);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(SnapshotDock));
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.saveImageToolStripMenuItem = new ToolStripMenuItem();
            this.exportMeasurementDataToolStripMenuItem = new ToolStripMenuItem();
            this.export3PhaseMeasurementDataToolStripMenuItem = new ToolStripMenuItem();
            this.refreshToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButton1});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.saveImageToolStripMenuItem,
                this.exportMeasurementDataToolStripMenuItem,
                this.export3PhaseMeasurementDataToolStripMenuItem,
                this.refreshToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // saveImageToolStripMenuItem
            // 
            this.saveImageToolStripMenuItem.Name = "saveImageToolStripMenuItem";
            resources.ApplyResources(this.saveImageToolStripMenuItem, "saveImageToolStripMenuItem");
            this.saveImageToolStripMenuItem.Click += new EventHandler(this.saveImageToolStripMenuItem_Click);
            // 
            // exportMeasurementDataToolStripMenuItem
            // 
            this.exportMeasurementDataToolStripMenuItem.Name = "exportMeasurementDataToolStripMenuItem";
            resources.ApplyResources(this.exportMeasurementDataToolStripMenuItem, "exportMeasurementDataToolStripMenuItem");
            this.exportMeasurementDataToolStripMenuItem.Click += new EventHandler(this.exportMeasurementDataToolStripMenuItem_Click);
            // 
            // export3PhaseMeasurementDataToolStripMenuItem
            // 
            this.export3PhaseMeasurementDataToolStripMenuItem.Name = "export3PhaseMeasurementDataToolStripMenuItem";
            resources.ApplyResources(this.export3PhaseMeasurementDataToolStripMenuItem, "export3PhaseMeasurementDataToolStripMenuItem");
            this.export3PhaseMeasurementDataToolStripMenuItem.Click += new EventHandler(this.export3PhaseMeasurementDataToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Click += new EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // SnapshotDock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SnapshotDock";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
