using System.Collections.Generic;
using System.Windows.Forms;

namespace sollavex
{
    /// <summary>
    /// Holds back a control's layout and painting while many rows are added, and redraws it once at the end.
    /// </summary>
    public static class ControlHelper
    {
        private static readonly HashSet<Control> Suspended = new HashSet<Control>();

        /// <summary>
        /// Called once per received row: only the first call suspends, so one ResumeDrawing undoes it.
        /// </summary>
        public static void SuspendDrawing(this Control control)
        {
            lock (Suspended)
            {
                if (!Suspended.Add(control))
                {
                    return;
                }
            }
            control.SuspendLayout();
        }

        public static void ResumeDrawing(this Control control)
        {
            lock (Suspended)
            {
                if (!Suspended.Remove(control))
                {
                    return;
                }
            }
            control.ResumeLayout(true);
            // Columns sized by their cells are fitted to the rows that came while drawing was held back.
            var grid = control as DataGridView;
            if (grid != null)
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.AllCells
                        || column.AutoSizeMode == DataGridViewAutoSizeColumnMode.AllCellsExceptHeader)
                    {
                        grid.AutoResizeColumn(column.Index, column.AutoSizeMode);
                    }
                }
            }
            control.Refresh();
        }
    }
}
