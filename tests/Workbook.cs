using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace sollavex.Tests
{
    /// <summary>
    /// Runs a dock's own export worker into a temporary workbook, as the wait window does after the save dialog, and
    /// reads the sheet back.
    /// </summary>
    internal static class Workbook
    {
        public static List<List<object>> Export(object dock, string worker, string sheet)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            dock.GetType().GetField("_savePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(dock, path);
            Ui.Call(dock, worker, null, new WaitWindowEventArgs(null, new List<object>()));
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
                        cells.Add(cell.CellType == CellType.Numeric ? (object)cell.NumericCellValue : cell.StringCellValue);
                    }
                    rows.Add(cells);
                }
            }
            return rows;
        }
    }
}
