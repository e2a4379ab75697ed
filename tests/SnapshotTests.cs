using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace sollavex.Tests
{
    public class SnapshotTests
    {
        [Fact]
        public void DownloadAllShowsImagesForFullSlotsAndKeepsPhaseData()
        {
            var form = Device.Connect();
            var dock = Ui.Field<SnapshotDock>(form, "_snapshotDock");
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
            Device.Close(form);
        }
    }
}
