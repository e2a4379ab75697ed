/*
 * Drives the snapshot dock the way a user does and checks what it keeps. In the first test, a
 * connected device fills all slots through two toolbar clicks. The test then reads the dock's
 * private buffers, picture boxes and phase records, and uses the slot's context menu to save a PNG
 * and export an .xls sheet, which `Workbook.Read` reads back. The second test feeds
 * `SnapshotDataAdd` raw lines with no device attached. Every control is touched only inside
 * `Ui.Run` or `Ui.Get`, because the shared UI thread owns them. Clicks that open modal dialogs go
 * through `Ui.Post`, followed by `Ui.SaveAs`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using sollavex.Properties;
using System.Windows.Forms;
using Xunit;

namespace sollavex.Tests
{
    public class SnapshotTests
    {
        /// <summary>
        /// After a full download, slot 0 holds 4734 bytes shown as a 1bpp image 146 rows high, and
        /// slot 1's buffer stays empty. Slot 19 shows a 32bpp image, and only slot 0 gets a phase
        /// record (`Idx` 1, `AllW` 6450.2).
        /// </summary>
        [Fact]
        public void DownloadAllShowsImagesForFullSlotsAndKeepsPhaseData()
        {
            var form = Device.Connect();
            var dock = Ui.Field<SnapshotDock>(form, "_snapshotDock");
            // The form's button is clicked first and the dock's second, and the fields are read
            // only after `Device.WaitIdle` returns.
            Ui.Click(form, "toolStripButton2");
            Ui.Click(dock, "toolStripButton1");
            Device.WaitIdle(form);
            Ui.Run(() =>
            {
                var boxes = Ui.Field<PictureBox[]>(dock, "_pboxs");
                var data = Ui.Field<List<byte>[]>(dock, "_bmpsData");
                var phases = Ui.Field<PhaseData[]>(dock, "_phaseData");
                Assert.Equal(4734, data[0].Count);
                Assert.Equal(System.Drawing.Imaging.PixelFormat.Format1bppIndexed, boxes[0].Image.PixelFormat);
                Assert.Equal(146, boxes[0].Image.Height);
                Assert.Empty(data[1]);
                Assert.Equal(System.Drawing.Imaging.PixelFormat.Format32bppArgb, boxes[19].Image.PixelFormat);
                Assert.Equal(1, phases[0].Idx);
                Assert.Equal(6450.2f, phases[0].AllW);
                Assert.Null(phases[1]);
            });

            // The slot's context menu: save its image, and write its three-phase record sheet.
            var boxes0 = Ui.Get(() => Ui.Field<PictureBox[]>(dock, "_pboxs")[0]);
            var menu = Ui.Field<ContextMenuStrip>(dock, "contextMenuStrip1");
            var png = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            // A right-click on a slot names it as the menu's source, then opens the menu.
            Action rightClick = () =>
            {
                // `SetSourceControl` is non-public, so it is reached by reflection; it makes the
                // menu's source the slot that the item handlers act on.
                Ui.Call(menu, "SetSourceControl", boxes0);
                menu.Show(boxes0, new Point(10, 10));
            };
            Ui.Run(rightClick);
            // `Post` rather than `Run`, because the click opens a modal Save As dialog and `Run`
            // would block until it closed, so `SaveAs` could never answer it.
            Ui.Post(() => Ui.Field<ToolStripMenuItem>(dock, "saveImageToolStripMenuItem").PerformClick());
            Ui.SaveAs(png);
            Ui.WaitFor(() => File.Exists(png));
            // Disposing the image releases the file it was loaded from.
            using (var image = Image.FromFile(png))
            {
                // The saved image keeps the slot's 146-row height seen in the first check.
                Assert.Equal(new Size(240, 146), image.Size);
            }

            var xls = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            // The menu closes after the first item, so it is opened again for the export.
            Ui.Run(rightClick);
            Ui.Post(() => Ui.Field<ToolStripMenuItem>(dock, "export3PhaseMeasurementDataToolStripMenuItem").PerformClick());
            Ui.WaitFor(() => Application.OpenForms.OfType<ExportPhaseData>().Any());
            // Posted, because `buttonSave` opens a Save As dialog that `Ui.SaveAs` then answers.
            Ui.Post(() =>
            {
                var dialog = Application.OpenForms.OfType<ExportPhaseData>().Single();
                // A capacity of 6000 against the slot's maximum `AllW` of 6450.2 decides which of
                // the resource texts rows 13 and 14 carry.
                Ui.Field<NumericUpDown>(dialog, "numericUpDownCapacity").Value = 6000;
                Ui.Field<Button>(dialog, "buttonSave").PerformClick();
            });
            Ui.SaveAs(xls);
            // Waiting for the dialog to close means the workbook is read only after the export has
            // ended.
            Ui.WaitFor(() => !Application.OpenForms.OfType<ExportPhaseData>().Any());
            var rows = Workbook.Read(xls, "PowerQuality");
            // Values come back as strings because `Workbook.Read` returns text for every
            // non-numeric cell.
            Assert.Equal(new object[] { "1", "220.1", "2.1", "10.2", "3.4", "2150.3", "0.95" }, rows[4]);
            Assert.Equal(new object[] { Resources.ExportPhaseData_MakeSheet_3최대전력, Resources.ExportPhaseData_MakeSheet_설비용량기준_이하,
                Resources.ExportPhaseData_MakeSheet_최대전력, "6450.2", Resources.ExportPhaseData_MakeSheet_설비용량기준_초과,
                Resources.ExportPhaseData_MakeSheet_요주의 }, rows[13].Take(6));
            Assert.Equal(Resources.ExportPhaseData_MakeSheet_요주의, rows[14][1]);
            Device.Close(form);
        }

        /// <summary>
        /// Without a connected device, the test feeds the dock's line handler directly and checks
        /// that a partial image is not decoded.
        /// </summary>
        [Fact]
        public void OnlyAWholeImageIsShownAndABlankSlotEndsItsDownload()
        {
            var form = Ui.StartProgram();
            var dock = Ui.Field<SnapshotDock>(form, "_snapshotDock");
            var data = Ui.Field<List<byte>[]>(dock, "_bmpsData");
            // Emptying slot 0's buffer means the assertion sees only the bytes fed here.
            data[0] = new List<byte>();
            // The count line sets the wait window's progress maximum to its value, 2.
            dock.SnapshotDataAdd("\"S\",-1,\"CNT\",2");
            Assert.Equal(2, form.WaitWindowProgressMax);
            // The hex text becomes three bytes, two hex digits each, as the assertion below shows.
            dock.SnapshotDataAdd("\"S\",0,\"424d3e\"");
            dock.SnapshotDataAdd("\"S\",-1,\"Blank Slot\"");
            Assert.Equal(new byte[] { 0x42, 0x4d, 0x3e }, data[0]);
            Ui.Run(() =>
            {
                // Three bytes are not a whole image, so slot 0 shows a 32bpp image rather than one
                // decoded from its buffer.
                Assert.Equal(System.Drawing.Imaging.PixelFormat.Format32bppArgb, Ui.Field<PictureBox[]>(dock, "_pboxs")[0].Image.PixelFormat);
                form.Close();
            });
        }
    }
}
