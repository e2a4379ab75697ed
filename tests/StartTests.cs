/*
 * Starts the main window through `Ui.StartProgram` and checks its first state, how a brand file
 * changes its title, and how toolbar buttons toggle docks. Each test closes its form inside
 * `Ui.Run`, because the form lives on the shared UI thread and the next test creates a fresh one.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace sollavex.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithConnectDockAndDisabledButtons()
        {
            var form = Ui.StartProgram();
            Ui.Run(() =>
            {
                // With no brand file beside the program, the default title is used.
                Assert.Equal("DALNELOR 550 PC S/W", form.Text);
                Assert.NotNull(form.Icon);
                Assert.Equal(DockState.DockLeft, form.ConnectDock.DockState);
                Assert.True(form.ConnectDock.Visible);
                Assert.Equal(DockState.Hidden, form.ValueDock.DockState);
                Assert.Equal(DockState.Hidden, form.InrushDock.DockState);
                Assert.Equal(DockState.Hidden, form.TrendListDock.DockState);
                Assert.Equal(DockState.Hidden, form.DebugDock.DockState);
                // No device is connected in this test, and these four buttons start disabled while
                // `toolStripConnect` starts enabled.
                foreach (var name in new[] { "toolStripButton1", "toolStripTest", "toolStripButtonInrush", "toolStripButton2" })
                {
                    Assert.False(Ui.Field<ToolStripButton>(form, name).Enabled);
                }
                Assert.True(Ui.Field<ToolStripButton>(form, "toolStripConnect").Enabled);
                form.Close();
            });
        }

        [Theory]
        [InlineData("taltalia505a.ini", "Taltalia 505A PC S/W")]
        [InlineData("zenvovan550.ini", "ZENVOVAN 550 PC S/W")]
        public void BrandFileBesideTheProgramPicksTheTitle(string file, string title)
        {
            // The file goes next to the entry assembly; only its name picks the title, so it is
            // written empty.
            var brandFile = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), file);
            File.WriteAllText(brandFile, "");
            try
            {
                var form = Ui.StartProgram();
                Ui.Run(() =>
                {
                    Assert.Equal(title, form.Text);
                    form.Close();
                });
            }
            finally
            {
                // Deleting the file in `finally` keeps other tests on the default title even when
                // this one fails.
                File.Delete(brandFile);
            }
        }

        [Fact]
        public void ToolBarButtonsShowAndHideTheirDocks()
        {
            var form = Ui.StartProgram();
            // `toolStripButton1` switches `ValueDock` between Document and Hidden, one state per
            // click.
            Ui.Click(form, "toolStripButton1");
            Ui.Run(() => Assert.Equal(DockState.Document, form.ValueDock.DockState));
            Ui.Click(form, "toolStripButton1");
            Ui.Run(() => Assert.Equal(DockState.Hidden, form.ValueDock.DockState));
            // `toolStripConnect` switches `ConnectDock` between DockLeft and DockLeftAutoHide.
            Ui.Click(form, "toolStripConnect");
            Ui.Run(() => Assert.Equal(DockState.DockLeftAutoHide, form.ConnectDock.DockState));
            Ui.Click(form, "toolStripConnect");
            Ui.Run(() =>
            {
                Assert.Equal(DockState.DockLeft, form.ConnectDock.DockState);
                // `DebugDock` has no toolbar button here; `Show` puts it at DockBottom.
                form.DebugDock.Show();
                Assert.Equal(DockState.DockBottom, form.DebugDock.DockState);
                Assert.True(form.DebugDock.Visible);
                form.Close();
            });
        }
    }
}
