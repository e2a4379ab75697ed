/*
 * Checks the wait window and the About box. `WaitWindow.Show` runs the given delegate with the
 * window as its sender and returns the delegate's `e.Result`. The delegate reads the window's
 * labels through `Ui.Get`, and the window is closed once the delegate ends. The About box is
 * opened from the main window's menu.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace sollavex.Tests
{
    public class WindowTests
    {
        [Fact]
        public void WaitWindowShowsPercentAndTimeLeftAndReturnsTheWorkersResult()
        {
            var stalled = false;
            // `Show` is called on the UI thread and returns only after the worker ends, so the
            // worker's reads of the window also go through `Ui.Get`.
            var result = Ui.Get(() => WaitWindow.Show((sender, e) =>
            {
                var gui = (WaitWindowGui)sender;
                // 25 of 100 and then 50 of 100 leaves the label at "50%" and the time left at
                // 00:00:00.
                gui.SetProgress(25, 100);
                System.Threading.Thread.Sleep(100);
                gui.SetProgress(50, 100);
                e.Result = Ui.Get(() => gui.Visible + " " + gui.labelProcVal.Visible + " " + gui.labelProcVal.Text + " " + gui.labelTimeVal.Text);
                // Progress that stalls for 3 s brings up the close button.
                System.Threading.Thread.Sleep(4000);
                stalled = Ui.Get(() => Ui.Field<Button>(gui, "button1").Visible);
            }, "Exporting"));
            Assert.Equal("True True 50% 00:00:00", result);
            Assert.True(stalled);
            // No `WaitWindowGui` stays open after `Show` returns.
            Assert.Empty(Ui.Get(() => Application.OpenForms.OfType<WaitWindowGui>().ToList()));
        }

        [Fact]
        public void AboutOpensFromTheToolBarMenu()
        {
            var form = Ui.StartProgram();
            // `BeginInvoke` lets `Ui.Run` return while the About box is shown, so the test can
            // then wait for it.
            Ui.Run(() => form.BeginInvoke((MethodInvoker)(() => Ui.Field<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick())));
            Ui.WaitFor(() => Application.OpenForms.OfType<About>().Any());
            Ui.Run(() =>
            {
                var about = Application.OpenForms.OfType<About>().Single();
                Assert.NotNull(about.Controls.OfType<PictureBox>().Single().Image);
                Assert.Contains("DALNELOR 550 PC S/W", about.Controls.OfType<Label>().Single().Text);
                about.Close();
                form.Close();
            });
        }
    }
}
