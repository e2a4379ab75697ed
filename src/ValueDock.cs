/*
 * Shows the latest measurement as a text block and, while logging is on, adds each measurement as
 * a row of a list bound to the grid. Toolbar and menu handlers send instrument commands by adding
 * packets to Program.main.TxQue. ValueUpdate receives each raw line and does all grid and text-box
 * work through Invoke on the control's thread. Export copies the list on that thread, then writes
 * the copy to an Excel sheet through Jet OLE DB inside WaitWindow, reporting progress after each
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using sollavex.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace sollavex
{
   public partial class ValueDock : DockContent
   {
      /// <summary>
      /// Flipped by the logging button. While it is false, ValueUpdate still refreshes the text box
      /// but adds no rows.
      /// </summary>
      private bool _logEnable;
      /// <summary>
      /// Set in ExportWorkStart before WaitWindow starts the worker, and read by ExportWorkerMethod
      /// to build the connection string.
      /// </summary>
      private string _savePath;
      /// <summary>
      /// The list behind the grid. Rows are added, cleared and copied for export only inside
      /// handlers or Invoke calls on the control's thread.
      /// </summary>
      private BindingList<MeasVal> _values;

      public ValueDock()
      {
         InitializeComponent();
         _values = new BindingList<MeasVal>();
         // Must follow InitializeComponent, because it restyles and binds the grid that the
         // designer created.
         InitializeDataGrid();
      }
      public BindingList<MeasVal> Values { get => _values; set => _values = value; }

      private void InitializeDataGrid()
      {
         var rowStyle = new DataGridViewCellStyle
         {
            Font = new Font("Consolas", 8, FontStyle.Regular, GraphicsUnit.Point, 0)
         };
         dataGridView1.RowsDefaultCellStyle = rowStyle;
         dataGridView1.AutoGenerateColumns = true;
         dataGridView1.AllowUserToAddRows = false;
         // With AutoGenerateColumns, binding creates one column per public MeasVal property, named
         // after that property. A lookup by a name with no column returns null, which is why each
         // lookup below is checked.
         dataGridView1.DataSource = _values;

         var currentCulture = System.Globalization.CultureInfo.CurrentCulture;
         var column = dataGridView1.Columns["Time"];
         if (column != null)
         {
            column.HeaderText = Resources.ValueDock_InitializeDataGrid_Time;
            // The Time column shows the culture's short date followed by hours, minutes, seconds
            // and hundredths of a second, so the grid drops the last millisecond digit that
            // MeasVal parsed.
            column.DefaultCellStyle.Format = currentCulture.DateTimeFormat.ShortDatePattern + " HH:mm:ss:ff";
         }
         column = dataGridView1.Columns["VoltageRms"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Volt_RMS;

         column = dataGridView1.Columns["VoltageMean"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Volt_Mean;

         column = dataGridView1.Columns["VoltageAc"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Volt_AC;

         column = dataGridView1.Columns["VoltageThd"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Volt_THD;

         column = dataGridView1.Columns["VoltageCf"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Volt_CF;

         column = dataGridView1.Columns["VoltagePkHigh"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Volt_Peak_High;

         column = dataGridView1.Columns["VoltagePkLow"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Volt_Peak_Low;

         column = dataGridView1.Columns["CurrentRms"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Amps_RMS;

         column = dataGridView1.Columns["CurrentMean"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Amps_Mean;

         column = dataGridView1.Columns["CurrentAc"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Amps_AC;

         column = dataGridView1.Columns["CurrentThd"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Amps_THD;
         
         column = dataGridView1.Columns["CurrentCf"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Amps_CF;
         
         column = dataGridView1.Columns["CurrentPkHigh"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Amps_Peak_High;
         
         column = dataGridView1.Columns["CurrentPkLow"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Amps_Peak_Low;

         column = dataGridView1.Columns["PowerActive"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Power_Active;

         column = dataGridView1.Columns["PowerApparent"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Power_Apparent;

         column = dataGridView1.Columns["PowerReactive"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Power_Reactive;

         column = dataGridView1.Columns["PowerFactor"];
         if (column != null) column.HeaderText = Resources.ValueDock_InitializeDataGrid_Power_Factor;

         // Fixed widths replace auto-sizing, and the first matching test wins: Time gets 140,
         // PowerReactive 65, any THD or CF column 40, PowerFactor 50 and every other column 60.
         // Contains is case-sensitive, so PowerFactor does not match "Cf".
         foreach (DataGridViewColumn item in dataGridView1.Columns)
         {
            item.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            item.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (item.DataPropertyName == "Time")
            {
               item.Width = 140;
            }else if (item.DataPropertyName == "PowerReactive")
            {
               item.Width = 65;
            }
            else if (item.DataPropertyName.Contains("Thd") || item.DataPropertyName.Contains("Cf"))
            {
               item.Width = 40;
            }
            else if (item.DataPropertyName.Contains("Factor"))
            {
               item.Width = 50;
            }else
            {
               item.Width = 60;
            }
         }
      }

      public void GetClampRange()
      {
         // The clamp-range drop-down is emptied before the range list is requested from the
         // instrument.
         toolStripDropDownButton2.DropDownItems.Clear();
         Program.main.TxQue.Add(new Packet
         {
            Str = "SENSe:CURRent:CT:RANGe:LIST?\r\n"
         });
      }

      /// <summary>
      /// Both UI updates go through Invoke, which runs them on the control's thread and blocks the
      /// caller until they finish.
      /// </summary>
      public void ValueUpdate(string valStr)
      {
         // These checks come before Invoke, which throws for a control without a live handle. When
         // a check fails, the line is not logged.
         if (IsHandleCreated && !IsDisposed && _logEnable)
         {
            Invoke(new MethodInvoker(() =>
            {
               // The row is built before the field count is checked below. MeasVal leaves its
               // fields unset for a line without 34 fields, so such a line still adds a row.
               _values.Add(new MeasVal(valStr));
               // Keeps the newest row in view only when the user was already at the bottom.
               // Example: after the add there are 50 rows and 20 fully visible, so targetFirst is
               // 30. If the first visible row is 29, the view scrolls to 30. If the user had
               // scrolled higher, the view stays where it is.
               var targetFirst = dataGridView1.RowCount - dataGridView1.DisplayedRowCount(false);
               if (targetFirst > 1 && dataGridView1.FirstDisplayedScrollingRowIndex == targetFirst -1)
               {
                  dataGridView1.FirstDisplayedScrollingRowIndex = targetFirst;
               }
            }));
         }

         var vStr = System.Text.RegularExpressions.Regex.Split(valStr, ",");
         // The text block reads the same field positions as MeasVal. A line of another length
         // leaves the text box unchanged.
         if (vStr.Length != 34) return;

         var k = 2;
         var sb = new System.Text.StringBuilder();
         sb.Append("Voltage\r\n\r\n");
         sb.Append("RMS\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("MEAN\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("AC\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("THD\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         // CF is not shown.
         k++;
         sb.Append("Pk High\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("Pk Low\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         
         k = 13;
         sb.Append("\r\nCurrent\r\n\r\n");
         sb.Append("RMS\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("MEAN\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("AC\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("THD\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         // CF is not shown.
         k++;
         sb.Append("Pk High\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("Pk Low\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         
         k = 24;
         sb.Append("\r\nPower\r\n\r\n");
         sb.Append("Active\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("Apparent\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("Reactive\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");
         sb.Append("PF\t: ");
         sb.Append(vStr[k++]);
         sb.Append("\r\n");

         if (IsHandleCreated && !IsDisposed)
         {
            // Only the finished string crosses to the control's thread, so the text box is
            // replaced in a single assignment.
            Invoke(new MethodInvoker(() => { textBox1.Text = sb.ToString(); }));
         }
      }

      private void toolStripButton2_Click(object sender, EventArgs e)
      {
         // Each click flips logging. Switching on queues FUNC "ALL" and then a DATA? query with
         // the argument 999999999. Switching off queues DATA? 0.
         _logEnable = !_logEnable;
         if (_logEnable)
         {
            Program.main.TxQue.Add(new Packet { Str = "FUNC \"ALL\"\r\n" });
            Program.main.TxQue.Add(new Packet { Str = "DATA? 999999999\r\n" });
         }
         else
         {
            Program.main.TxQue.Add(new Packet { Str = "DATA? 0\r\n" });
         }
      }

      private void toolStripButton3_Click(object sender, EventArgs e)
      {
         // Clearing the bound list also empties the grid. It does not change the text box or the
         // logging state.
         _values.Clear();
      }

      private void vToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Each voltage menu item queues one fixed range command, and nothing here waits for or
         // checks the reply.
         Program.main.TxQue.Add(new Packet {Str = "SENSe:VOLTage:RANGe RANGE_4V\r\n"});
      }

      private void vToolStripMenuItem1_Click(object sender, EventArgs e)
      {
         Program.main.TxQue.Add(new Packet {Str = "SENSe:VOLTage:RANGe RANGE_40V\r\n"});
      }

      private void vToolStripMenuItem2_Click(object sender, EventArgs e)
      {
         Program.main.TxQue.Add(new Packet {Str = "SENSe:VOLTage:RANGe RANGE_400V\r\n"});
      }

      private void vToolStripMenuItem3_Click(object sender, EventArgs e)
      {
         Program.main.TxQue.Add(new Packet {Str = "SENSe:VOLTage:RANGe RANGE_600V\r\n"});
      }

      public void AmpsToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (sender is ToolStripMenuItem menuItem)
         {
            // The item's Tag supplies the range name after the command. A null Tag adds nothing
            // between the command and the line end.
            Program.main.TxQue.Add(new Packet {Str = "SENSe:CURRent:CT:RANGe " + menuItem.Tag + "\r\n"});
         }
      }

      private void toolStripButtonExport_Click(object sender, EventArgs e)
      {
         ExportWorkStart();
      }
      private void ExportWorkStart()
      {
         // Export stops early with a message when there are no rows. The default file name comes
         // from the first row's Time, formatted as yyMMdd_HHmmss.
         if (_values.Count == 0)
         {
            MessageBox.Show(Resources.There_is_no_data_);
            return;
         }
         var saveFileDialog1 = new SaveFileDialog();
         saveFileDialog1.FileName = "Log_" + _values[0].Time.ToString("yyMMdd_HHmmss") + ".xls";
         saveFileDialog1.Filter = "Excel files (*.xls)|*.xls";
         saveFileDialog1.FilterIndex = 2 ;
         saveFileDialog1.RestoreDirectory = true ;

         if (saveFileDialog1.ShowDialog() == DialogResult.OK )
         {
            _savePath = saveFileDialog1.FileName;
            try
            {
               // An existing file is deleted so that CREATE TABLE below starts from a new
               // workbook, and File.Delete does nothing when the file is missing. Each catch below
               // ends the export, some with a message.
               File.Delete(_savePath);
            }
            catch (ArgumentNullException)
            {
               return;
            }
            catch (DirectoryNotFoundException)
            {
               MessageBox.Show(Resources.The_path_is_incorrect_);
               return;
            }
            catch (IOException)
            {
               MessageBox.Show(Resources.The_file_is_in_use_);
               return;
            }
            catch (NotSupportedException)
            {
               return;
            }
            catch (UnauthorizedAccessException)
            {
               return;
            }
            
            // The handler already runs on the control's thread, so this Invoke runs straight away.
            // WaitWindow.Show receives the worker and null arguments.
            Invoke(new MethodInvoker(() => { WaitWindow.Show(ExportWorkerMethod, null); }));
         }
      }
      /// <summary>
      /// Runs inside WaitWindow. Every access to controls and to _values goes through Invoke, and
      /// progress goes to the WaitWindowGui passed as sender.
      /// </summary>
      private void ExportWorkerMethod(object sender, WaitWindowEventArgs e)
      {

         // The records are copied on the UI thread, where logging adds rows, so rows that arrive during the export
         // do not disturb it.
         List<MeasVal> values = null;
         Invoke(new MethodInvoker(() =>
         {
            if (sender is WaitWindowGui gui) gui.SetProgress(0, 100);
            values = new List<MeasVal>(_values);
         }));
         
         try
         {
            // The last four characters of the path are removed for the Data Source, so "out.xls"
            // becomes "out". Excel 8.0 selects the Excel 97-2003 workbook format.
            var connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" 
                             +_savePath.Remove(_savePath.Length - 4, 4) 
                             + ";Extended Properties=Excel 8.0";
            var excelConn = new OleDbConnection(connectionString);
            excelConn.Open();
            // Creates one sheet table named Measurement whose columns are all text. DataTime is
            // wider than the others to fit the timestamp.
            var cmd = new OleDbCommand(
               "CREATE TABLE Measurement" +
               "(DataTime CHAR(25), " +
               "VoltRMS CHAR(16)," +
               "VoltMean CHAR(16)," +
               "VoltAC CHAR(16)," +
               "VoltTHD CHAR(16)," +
               "VoltCF CHAR(16)," +
               "VoltPeakHigh CHAR(16)," +
               "VoltPeakLow CHAR(16)," +
               "AmpsRMS CHAR(16)," +
               "AmpsMean CHAR(16)," +
               "AmpsAC CHAR(16)," +
               "AmpsTHD CHAR(16)," +
               "AmpsCF CHAR(16)," +
               "AmpsPeakHigh CHAR(16)," +
               "AmpsPeakLow CHAR(16)," +
               "PowerActive CHAR(16)," +
               "PowerApparent CHAR(16)," +
               "PowerReactive CHAR(16)," +
               "PowerFactor CHAR(16)" +
               ");",
               excelConn);

            cmd.ExecuteNonQuery();
            var i = 0;
            foreach (var v in values)
            {
               // OLE DB parameters bind by position, so the nineteen values must be added in the
               // same order as the nineteen columns created above, one for each placeholder.
               cmd = new OleDbCommand(
                  "INSERT INTO Measurement VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                  excelConn);
               // The written time keeps hundredths of a second, the same as the grid.
               AddTextParameter(cmd, string.Format("{0:yyyy-MM-dd HH:mm:ss:ff}", v.Time));
               AddTextParameter(cmd, v.VoltageRms);
               AddTextParameter(cmd, v.VoltageMean);
               AddTextParameter(cmd, v.VoltageAc);
               AddTextParameter(cmd, v.VoltageThd);
               AddTextParameter(cmd, v.VoltageCf);
               AddTextParameter(cmd, v.VoltagePkHigh);
               AddTextParameter(cmd, v.VoltagePkLow);
               AddTextParameter(cmd, v.CurrentRms);
               AddTextParameter(cmd, v.CurrentMean);
               AddTextParameter(cmd, v.CurrentAc);
               AddTextParameter(cmd, v.CurrentThd);
               AddTextParameter(cmd, v.CurrentCf);
               AddTextParameter(cmd, v.CurrentPkHigh);
               AddTextParameter(cmd, v.CurrentPkLow);
               AddTextParameter(cmd, v.PowerActive);
               AddTextParameter(cmd, v.PowerApparent);
               AddTextParameter(cmd, v.PowerReactive);
               AddTextParameter(cmd, v.PowerFactor);
               cmd.ExecuteNonQuery();

               // Progress uses integer division on the zero-based index after each insert. With
               // 200 rows, finishing index 49 reports 49*100/200 = 24. The loop body runs only
               // when values has rows, so Count is never zero here.
               var rowIndex = i;
               Invoke(new MethodInvoker(() =>
               {
                  if (sender is WaitWindowGui gui)
                  {
                     gui.SetProgress(rowIndex * 100 / values.Count, 100);
                  }
               }));
               
               i += 1;
            }
            excelConn.Close();
         }
         catch (Exception ex)
         {
            // A failure is written to the console and shown to the user. The result below is still
            // set.
            Console.WriteLine(ex);
            Invoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
         }

         // The result is the text of the first argument, or a fixed string when the argument list
         // is empty.
         if (e.Arguments.Count > 0)
            e.Result = e.Arguments[0].ToString();
         else
            e.Result = "Hello World";
      }

      /// <summary>
      /// A null reading, such as one from a MeasVal built from a short line, is written as empty
      /// text. The name "?" has no effect, because OleDb binds parameters by position.
      /// </summary>
      private static void AddTextParameter(OleDbCommand cmd, string value)
      {
         cmd.Parameters.AddWithValue("?", value ?? string.Empty);
      }
   }
}
