using System.Drawing;

namespace sollavex
{
    public static class DrawUtil
    {
        /// <summary>
        /// The colour that lies percent of the way from the first colour to the second: 0 gives the first, 100 the
        /// second.
        /// </summary>
        public static Color Blend(Color color, Color backColor, int percent)
        {
            return Color.FromArgb(
                Mix(color.A, backColor.A, percent),
                Mix(color.R, backColor.R, percent),
                Mix(color.G, backColor.G, percent),
                Mix(color.B, backColor.B, percent));
        }

        private static int Mix(int from, int to, int percent)
        {
            return from + (to - from) * percent / 100;
        }
    }
}
