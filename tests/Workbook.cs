/*
 * Writes an export to a fresh temp path by clicking the export button and answering the Save As
 * dialog, then reads the named sheet into lists of cell values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace sollavex.Tests
{
    /// <summary>
    /// Exports through a dock's export button and the save dialog, as a user does, and reads the sheet back.
    /// </summary>
    internal static class Workbook
    {
        /// <summary>
        /// Each call uses a random temp file name, so repeated exports never reuse a path.
        /// </summary>
        public static List<List<object>> Export(object dock, string button, string sheet)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            // The click is posted because it opens a modal Save As dialog that `SaveAs` must
            // answer.
            Ui.Post(() => Ui.Field<ToolStripItem>(dock, button).PerformClick());
            Ui.SaveAs(path);
            Ui.WaitFor(() => File.Exists(path));
            // The file can exist before the export ends; waiting for the wait window to close
            // means it is read complete.
            Ui.WaitFor(() => !Application.OpenForms.OfType<WaitWindowGui>().Any());
            return Read(path, sheet);
        }

        public static List<List<object>> Read(string path, string sheet)
        {
            var rows = new List<List<object>>();
            using (var file = File.OpenRead(path))
            {
                foreach (IRow row in new HSSFWorkbook(file).GetSheet(sheet))
                {
                    var cells = new List<object>();
                    foreach (var cell in row.Cells)
                    {
                        // Numeric cells become doubles and every other cell becomes its string
                        // value, so cell positions follow `row.Cells`.
                        cells.Add(cell.CellType == CellType.Numeric ? (object)cell.NumericCellValue : cell.StringCellValue);
                    }
                    rows.Add(cells);
                }
            }
            return rows;
        }
    }
}
