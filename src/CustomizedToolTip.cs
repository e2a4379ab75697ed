using System.Drawing;
using System.Windows.Forms;

namespace sollavex
{
    /// <summary>
    /// A tool tip drawn in its own Font. With AutoSize off its box keeps the given Size.
    /// </summary>
    public class CustomizedToolTip : ToolTip
    {
        public CustomizedToolTip()
        {
            OwnerDraw = true;
            AutoSize = true;
            Font = SystemFonts.DefaultFont;
            Popup += OnPopup;
            Draw += OnDraw;
        }

        public Font Font { get; set; }

        public bool AutoSize { get; set; }

        public Size Size { get; set; }

        private void OnPopup(object sender, PopupEventArgs e)
        {
            if (AutoSize)
            {
                var text = GetToolTip(e.AssociatedControl);
                e.ToolTipSize = Size.Ceiling(TextRenderer.MeasureText(text, Font)) + new Size(8, 8);
            }
            else
            {
                e.ToolTipSize = Size;
            }
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            e.Graphics.DrawString(e.ToolTipText, Font, SystemBrushes.InfoText, e.Bounds.X + 4, e.Bounds.Y + 4);
        }
    }
}
