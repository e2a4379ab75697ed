// Plain stand-in for DockPanelSuite (WeifenLuo.WinFormsUI.Docking). The only version a registry serves here (3.1.1)
// throws "DockPanel.Theme must be set to a valid theme" at the first Show, and none of its theme packages is served.
// This keeps the types and members the program uses: document contents are the tabs of one tab control that fills the
// panel, DockLeft and DockBottom contents dock at those edges, and an auto-hide state hides the content until it is
// shown again. The skin classes are plain property bags.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public enum DockState
    {
        Unknown,
        DockLeftAutoHide,
        Document,
        DockLeft,
        DockBottom,
        Hidden
    }

    public class DockPanel : Panel
    {
        // Not a tab stop: when Mono removes the last page of a focused tab control, it selects it again and fails.
        private readonly TabControl _documents = new TabControl { Dock = DockStyle.Fill, TabStop = false };

        public event EventHandler ActiveContentChanged;

        // Kept for the designer's fonts and colours; the tabs here are drawn in the system's style.
        public DockPanelSkin Skin { get; set; }

        public DockPanel()
        {
            Controls.Add(_documents);
            _documents.SelectedIndexChanged += (s, e) => OnActiveContentChanged();
        }

        private void OnActiveContentChanged()
        {
            if (ActiveContentChanged != null)
            {
                ActiveContentChanged(this, EventArgs.Empty);
            }
        }

        internal void Place(DockContent content, DockState state)
        {
            Remove(content);
            if (state == DockState.Document)
            {
                // A content keeps its page while hidden: moving it to another parent would make Mono recreate its
                // handles.
                var page = content.Parent as TabPage ?? new TabPage(content.Text);
                content.Dock = DockStyle.Fill;
                page.Controls.Add(content);
                _documents.TabPages.Add(page);
                content.Visible = true;
                _documents.SelectedTab = page;
            }
            else
            {
                content.Dock = state == DockState.DockLeft ? DockStyle.Left : DockStyle.Bottom;
                Controls.Add(content);
                content.Visible = true;
                // The tab control is laid out last, so it fills what the edge contents leave.
                _documents.BringToFront();
            }
            OnActiveContentChanged();
        }

        internal void Remove(DockContent content)
        {
            var page = content.Parent as TabPage;
            if (page != null)
            {
                _documents.TabPages.Remove(page);
            }
            else if (content.Parent == this)
            {
                Controls.Remove(content);
            }
        }
    }

    public class DockContent : Form
    {
        private DockState _lastShown = DockState.Document;

        public DockContent()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            DockState = DockState.Unknown;
            // Mono's DataGridView binds its columns afresh when its handle is made, dropping the column settings
            // that the docks make after binding. A grid gets its handle as it is added, before the dock binds it.
            ControlAdded += (s, e) => CreateGridHandles(e.Control);
        }

        private static void CreateGridHandles(Control control)
        {
            if (control is DataGridView)
            {
                var handle = control.Handle;
            }
            foreach (Control child in control.Controls)
            {
                CreateGridHandles(child);
            }
        }

        public DockPanel DockPanel { get; private set; }

        public DockState DockState { get; private set; }

        public bool CloseButtonVisible { get; set; }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            DockPanel = dockPanel;
            DockState = dockState;
            if (dockState == DockState.DockLeftAutoHide)
            {
                dockPanel.Remove(this);
                return;
            }
            _lastShown = dockState;
            dockPanel.Place(this, dockState);
        }

        public new void Show()
        {
            if (DockPanel == null)
            {
                base.Show();
                return;
            }
            Show(DockPanel, _lastShown);
        }

        public new void Hide()
        {
            if (DockPanel != null)
            {
                DockPanel.Remove(this);
            }
            Visible = false;
            DockState = DockState.Hidden;
        }
    }

    public class DockPanelGradient
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public LinearGradientMode LinearGradientMode { get; set; }
    }

    public class TabGradient : DockPanelGradient
    {
        public Color TextColor { get; set; }
    }

    public class DockPaneStripGradient
    {
        public TabGradient ActiveTabGradient { get; set; }
        public TabGradient InactiveTabGradient { get; set; }
        public DockPanelGradient DockStripGradient { get; set; }
    }

    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; }
        public TabGradient InactiveCaptionGradient { get; set; }
    }

    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; }
        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; }
        public Font TextFont { get; set; }
    }

    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; }
        public TabGradient TabGradient { get; set; }
        public Font TextFont { get; set; }
    }

    public class DockPanelSkin
    {
        public AutoHideStripSkin AutoHideStripSkin { get; set; }
        public DockPaneStripSkin DockPaneStripSkin { get; set; }
    }
}
