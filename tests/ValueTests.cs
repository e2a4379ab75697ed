/*
 * Connects a device, shows the value dock and toggles logging with the dock's `toolStripButton2`,
 * clicked once to start and once to stop. It checks that the text box follows the last record and
 * that the grid and an export match `Values`. It then picks menu items, sends them with
 * `toolStripButton3` and reads the sent commands from the debug list. Finally it checks the
 * empty-data message, an export while rows keep arriving, and a path that can't be written.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace sollavex.Tests
{
    public class ValueTests
    {
        [Fact]
        public void LoggingAddsARowPerRecordAndTheMenusSendTheirCommands()
        {
            var form = Device.Connect();
            var dock = form.ValueDock;
            Ui.Click(form, "toolStripButton1");
            Ui.Click(dock, "toolStripButton2");
            // Logging runs until at least two records have arrived.
            Ui.WaitFor(() => dock.Values.Count >= 2);
            // The text box shows the peaks of the record the grid shows last.
            Ui.WaitFor(() =>
            {
                var last = dock.Values.Last();
                var text = Ui.Field<TextBox>(dock, "textBox1").Text;
                // Each line is label, tab, colon, value and CRLF; the check must pass within 5 s.
                return text.Contains("Pk High\t: " + last.VoltagePkHigh + "\r\nPk Low\t: " + last.VoltagePkLow + "\r\n\r\nCurrent")
                    && text.Contains("Pk High\t: " + last.CurrentPkHigh + "\r\nPk Low\t: " + last.CurrentPkLow + "\r\n\r\nPower");
            }, 5);
            Ui.Click(dock, "toolStripButton2");
            Device.WaitIdle(form);
            Ui.Run(() =>
            {
                var grid = Ui.Field<DataGridView>(dock, "dataGridView1");
                // After logging stops, the grid has one row per record in `Values`.
                Assert.Equal(dock.Values.Count, grid.RowCount);
                Assert.StartsWith("Voltage\r\n\r\nRMS\t: ", Ui.Field<TextBox>(dock, "textBox1").Text);
                Assert.Equal("Volt RMS", grid.Columns["VoltageRms"].HeaderText);
            });

            var rows = Workbook.Export(dock, "toolStripButton1", "Measurement");
            Assert.Equal("VoltRMS", rows[0][1]);
            // One header row plus one row per record; numeric cells come back from `Workbook.Read`
            // as numbers.
            Assert.Equal(dock.Values.Count + 1, rows.Count);
            Assert.Equal(dock.Values[0].VoltageRms, rows[1][1]);

            Ui.Click(dock, "vToolStripMenuItem2");
            Ui.Run(() => dock.toolStripDropDownButton2.DropDownItems[2].PerformClick());
            Ui.Click(dock, "toolStripButton3");
            Device.WaitIdle(form);
            Ui.Run(() =>
            {
                // `Substring(15)` drops each debug line's first 15 characters to leave the command
                // text, and `Skip(2)` ignores the first two entries.
                var sent = form.DebugDock.listBox1.Items.Cast<string>().Select(s => s.Substring(15)).ToList();
                Assert.Equal(new[] { "FUNC \"ALL\"\r\n", "DATA? 999999999\r\n", "DATA? 0\r\n",
                    "SENSe:VOLTage:RANGe RANGE_400V\r\n", "SENSe:CURRent:CT:RANGe 2\r\n" }, sent.Skip(2));
                // Sending the commands leaves `Values` empty, so the export below has nothing to
                // write.
                Assert.Empty(dock.Values);
            });
            Ui.Post(() => Ui.Field<ToolStripButton>(dock, "toolStripButton1").PerformClick());
            // With no records, the export shows a message box instead of a Save As dialog.
            Assert.Equal("There is no data.", Ui.CloseMessageBox());

            // Rows that logging adds while an export runs leave the export whole.
            Ui.Click(dock, "toolStripButton2");
            Ui.WaitFor(() => dock.Values.Count >= 1);
            Ui.Run(() =>
            {
                // 3000 copies of the first record are added while logging keeps running, so the
                // export must hold more than the header plus 3000 rows.
                for (var i = 0; i < 3000; i++) dock.Values.Add(dock.Values[0]);
            });
            Assert.True(Workbook.Export(dock, "toolStripButton1", "Measurement").Count > 3001);
            Ui.Click(dock, "toolStripButton2");
            Device.WaitIdle(form);
            // An export that can't be written says so.
            Ui.Post(() => Ui.Field<ToolStripButton>(dock, "toolStripButton1").PerformClick());
            Ui.SaveAs("/proc/Log.xls");
            Assert.Contains("/proc/Log.xls", Ui.CloseMessageBox());
            Device.Close(form);
        }
    }
}
