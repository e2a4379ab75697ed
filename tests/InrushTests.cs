using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace sollavex.Tests
{
    public class InrushTests
    {
        [Fact]
        public void ReadFillsTheGridThenBindsTheChartWithTheRangeDigits()
        {
            var form = Device.Connect();
            var dock = form.InrushDock;
            // The toolbar button opens the inrush dock, and the dock's toolStripButton1 asks for
            // the capture. WaitIdle holds until the reply has been handed on.
            Ui.Click(form, "toolStripButtonInrush");
            Ui.Click(dock, "toolStripButton1");
            Device.WaitIdle(form);
            Ui.Run(() =>
            {
                var grid = Ui.Field<DataGridView>(dock, "dataGridInrushData");
                var chart = Ui.Field<Chart>(dock, "chartInrush");
                Assert.Equal(200, grid.RowCount);
                Assert.Equal("Amps", grid.Columns["Val"].HeaderText);
                Assert.Equal(200, chart.Series[0].Points.Count);
                // RANGE 50 gives two decimals.
                Assert.Equal("{0:00.00}A", chart.ChartAreas[0].AxisY.LabelStyle.Format);

                Assert.True(chart.ChartAreas[0].AxisX.ScaleView.Zoomable);
                // toolStripButton4 turns chart zoom off.
                Ui.Field<ToolStripButton>(dock, "toolStripButton4").PerformClick();
                Assert.False(chart.ChartAreas[0].AxisX.ScaleView.Zoomable);
            });

            // The export through toolStripButton2 gives a header row plus the 200 samples. Times
            // are stored as text with milliseconds, and currents as numbers.
            var rows = Workbook.Export(dock, "toolStripButton2", "Inrush");
            Assert.Equal(new object[] { "DataTime", "Amps" }, rows[0]);
            Assert.Equal(201, rows.Count);
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d:\d{3}$", (string)rows[1][0]);
            Assert.IsType<double>(rows[1][1]);
            // An export that can't be written says so.
            Ui.Post(() => Ui.Field<ToolStripItem>(dock, "toolStripButton2").PerformClick());
            // /proc does not accept new files, so the save fails and the message box text names
            // the path.
            Ui.SaveAs("/proc/Inrush.xls");
            Assert.Contains("/proc/Inrush.xls", Ui.CloseMessageBox());
            Device.Close(form);
        }
    }
}
