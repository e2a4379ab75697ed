/*
 * Follows a trend from the list to its dock. The test refreshes the trend list, downloads the
 * selected entry, and checks the new `TrendDock`'s grids, charts and tabs. It then downloads one
 * wave event and one RMS event, exports four sheets through `Workbook.Export`, and tries an export
 * to a path that can't be written. Each download click is followed by `Device.WaitIdle`, and the
 * row selected inside `Ui.Run` beforehand decides which item that click fetches.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace sollavex.Tests
{
    public class TrendTests
    {
        [Fact]
        public void DownloadedTrendFillsItsGridsChartsAndCaptures()
        {
            var form = Device.Connect();
            var list = form.TrendListDock;
            Ui.Click(form, "toolStripTest");
            Ui.Click(list, "toolStripButtonRefresh");
            Device.WaitIdle(form);
            Ui.Run(() =>
            {
                var grid = Ui.Field<DataGridView>(list, "dataGridTrendList");
                Assert.Equal(2, grid.RowCount);
                Assert.Equal("Trend Data", grid.Columns["Path"].HeaderText);
                // Selecting row 0 decides which entry `toolStripButtonDownload` fetches.
                grid.Rows[0].Selected = true;
            });
            Ui.Click(list, "toolStripButtonDownload");
            Device.WaitIdle(form);

            // The new dock is read from the form's `lastTxPacketTag` field, which is declared as
            // `object` and is cast here.
            var dock = (TrendDock)Ui.Field<object>(form, "lastTxPacketTag");
            Ui.Run(() =>
            {
                // The title matches the export below, where 60 seconds is 09:31:00, so second 0 is
                // 09:30:00 on 2025-12-01.
                Assert.Equal("251201 093000", dock.Text);
                Assert.Equal(30, Ui.Field<DataGridView>(dock, "dataGridViewSpreadsheet").RowCount);
                var events = Ui.Field<DataGridView>(dock, "dataGridViewEvent");
                Assert.Equal(5, events.RowCount);
                // Durations are formatted as hours:minutes:seconds:milliseconds, so 360 ms reads
                // 00:00:00:360.
                Assert.Equal("00:00:00:360", events.Rows[1].Cells["Duration"].FormattedValue);
                var volt = Ui.Field<Chart>(dock, "chartTrend");
                Assert.Equal(30, volt.Series["SeriesVolt"].Points.Count);
                // Each min/max point carries two Y values, one for each bound.
                Assert.Equal(2, volt.Series["SeriesVoltMinMax"].Points[0].YValues.Length);
                // RANGE 400 V, 50 A.
                Assert.Equal("{0:000.0}V", volt.ChartAreas[0].AxisY.LabelStyle.Format);
                Assert.Equal("{0:00.00}A", volt.ChartAreas[1].AxisY.LabelStyle.Format);
                Assert.Equal(30, Ui.Field<Chart>(dock, "chartFreq").Series["SeriesFreq"].Points.Count);
                Assert.Equal(30, Ui.Field<Chart>(dock, "chartPow").Series["SeriesVarMinMax"].Points.Count);
                Assert.Equal(30, Ui.Field<Chart>(dock, "chartCyRms").Series["SeriesVoltCyRms"].Points.Count);

                var tabs = Ui.Field<TabControl>(dock, "tabControl1");
                tabs.SelectedTab = Ui.Field<TabPage>(dock, "tabPageEventWave");
                var waveEvents = Ui.Field<DataGridView>(dock, "dataGridViewEventWave");
                Assert.Equal(2, waveEvents.RowCount);
                // The open tab and the selected row 1 decide which wave event `toolStripButton1`
                // downloads.
                waveEvents.Rows[1].Selected = true;
            });
            Ui.Click(dock, "toolStripButton1");
            Device.WaitIdle(form);
            Ui.Run(() =>
            {
                // The wave event fills 256 grid rows and 256 chart points.
                Assert.Equal(256, Ui.Field<DataGridView>(dock, "dataGridViewEventWaveData").RowCount);
                Assert.Equal(256, Ui.Field<Chart>(dock, "chartEventWave").Series["SeriesWave"].Points.Count);
                var tabs = Ui.Field<TabControl>(dock, "tabControl1");
                tabs.SelectedTab = Ui.Field<TabPage>(dock, "tabPageEventRms");
                // Row 0 of the RMS events is the one `toolStripButtonDownload` fetches next.
                Ui.Field<DataGridView>(dock, "dataGridViewEventRms").Rows[0].Selected = true;
            });
            Ui.Click(dock, "toolStripButtonDownload");
            Device.WaitIdle(form);
            Ui.Run(() =>
            {
                Assert.Equal(50, Ui.Field<DataGridView>(dock, "dataGridViewEventRmsData").RowCount);
                Assert.Equal(50, Ui.Field<Chart>(dock, "chartEventRms").Series["SeriesRms"].Points.Count);
            });

            var data = Workbook.Export(dock, "toolStripButtonDataExport", "TrendData");
            // 31 rows is one header row plus the 30 records shown in the spreadsheet grid.
            Assert.Equal(31, data.Count);
            Assert.Equal(new object[] { "Seconds", "DataTime", "FreqM" }, data[0].Take(3));
            Assert.Equal(new object[] { 60.0, "2025-12-01 09:31:00" }, data[2].Take(2));
            var events2 = Workbook.Export(dock, "toolStripButtonEventExport", "TrendEvent");
            // This export row shows the same 360 ms Dip as the event grid; its index 2 counts the
            // header row.
            Assert.Equal(new object[] { 1.0, "2025-12-01 09:42:10:480", "Dip", "Out", "00:00:00:360" }, events2[2].Take(5));
            // `Skip(6)` passes over the first six cells, so only the last two are compared.
            Assert.Equal(new object[] { "NONE", "NONE" }, events2[2].Skip(6));
            // Each count is one header row plus the downloaded rows: 256 + 1 for the wave and 50 +
            // 1 for the RMS.
            Assert.Equal(257, Workbook.Export(dock, "toolStripButton2", "WAVE").Count);
            Assert.Equal(51, Workbook.Export(dock, "toolStripButton3", "RMS").Count);
            // An export that can't be written says so.
            Ui.Post(() => Ui.Field<ToolStripItem>(dock, "toolStripButtonDataExport").PerformClick());
            // The file can't be created at this path, so the export shows a message box, which
            // must name the path.
            Ui.SaveAs("/proc/Trend.xls");
            Assert.Contains("/proc/Trend.xls", Ui.CloseMessageBox());
            Device.Close(form);
        }
    }
}
