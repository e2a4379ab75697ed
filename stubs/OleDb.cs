// Stands in for System.Data.OleDb. The exports write their .xls workbooks through the Jet
// OLE DB provider with "Extended Properties=Excel 8.0"; Jet does not exist here, and Mono's
// OleDb needs libgda, which Debian doesn't ship. This keeps the callers' SQL as it is: it reads
// the two statements they send (CREATE TABLE and INSERT INTO ... VALUES(?, ...)) and writes a
// real Excel 97 workbook through NPOI. Only the members the exports call are here.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string _path;
        // Column types of the tables created through this connection, by table name.
        private readonly Dictionary<string, string[]> _types = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private HSSFWorkbook _workbook;

        /// <summary>
        /// Like Jet, "Data Source" names the workbook without its ".xls".
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            var m = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new ArgumentException("The connection string has no Data Source.");
            _path = m.Groups[1].Value.Trim() + ".xls";
        }

        /// <summary>
        /// An existing workbook is loaded, so new tables add sheets to it.
        /// </summary>
        public void Open()
        {
            if (File.Exists(_path))
            {
                using (var stream = new FileStream(_path, FileMode.Open, FileAccess.Read))
                    _workbook = new HSSFWorkbook(stream);
            }
            else
            {
                _workbook = new HSSFWorkbook();
            }
        }

        /// <summary>
        /// Writes the workbook to disk.
        /// </summary>
        public void Close()
        {
            if (_workbook == null)
                return;
            using (var stream = new FileStream(_path, FileMode.Create, FileAccess.Write))
                _workbook.Write(stream);
            _workbook.Close();
            _workbook = null;
        }

        internal int Execute(string sql, List<object> parameters)
        {
            if (_workbook == null)
                throw new InvalidOperationException("The connection is not open.");

            var create = Regex.Match(sql, @"^\s*CREATE\s+TABLE\s+(\w+)\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (create.Success)
            {
                var name = create.Groups[1].Value;
                if (_workbook.GetSheet(name) != null)
                    throw new InvalidOperationException("Table '" + name + "' already exists.");
                // Each column is "Name TYPE"; CHAR(n) holds no comma, so splitting on commas is enough.
                var columns = create.Groups[2].Value.Split(',')
                    .Select(c => c.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    .ToArray();
                var header = _workbook.CreateSheet(name).CreateRow(0);
                for (var i = 0; i < columns.Length; i++)
                    header.CreateCell(i).SetCellValue(columns[i][0]);
                _types[name] = columns.Select(c => c.Length > 1 ? c[1].ToUpperInvariant() : "CHAR").ToArray();
                return 0;
            }

            var insert = Regex.Match(sql, @"^\s*INSERT\s+INTO\s+(\w+)\s+VALUES\s*\(([\s?,]*)\)\s*;?\s*$", RegexOptions.IgnoreCase);
            if (insert.Success)
            {
                var name = insert.Groups[1].Value;
                var sheet = _workbook.GetSheet(name);
                if (sheet == null)
                    throw new InvalidOperationException("Table '" + name + "' does not exist.");
                if (insert.Groups[2].Value.Count(ch => ch == '?') != parameters.Count)
                    throw new InvalidOperationException("The number of parameters does not match the ? markers.");
                string[] types;
                _types.TryGetValue(name, out types);
                var row = sheet.CreateRow(sheet.LastRowNum + 1);
                for (var i = 0; i < parameters.Count; i++)
                {
                    var value = parameters[i];
                    if (value == null || value is DBNull)
                        continue;
                    // A sheet loaded from disk has no known types; its cells follow the values.
                    var text = types != null && i < types.Length ? types[i].StartsWith("CHAR", StringComparison.Ordinal) : value is string;
                    if (text)
                        row.CreateCell(i, CellType.String).SetCellValue(Convert.ToString(value, CultureInfo.InvariantCulture));
                    else if (value is float)
                        // Through its shortest text, so 220.1f is stored as 220.1, not 220.100006.
                        row.CreateCell(i, CellType.Numeric).SetCellValue(double.Parse(((float)value).ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
                    else
                        row.CreateCell(i, CellType.Numeric).SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                }
                return 1;
            }

            throw new NotSupportedException("Statement not supported: " + sql);
        }
    }

    public class OleDbCommand
    {
        private readonly string _sql;
        private readonly OleDbConnection _connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            _sql = cmdText;
            _connection = connection;
        }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            return _connection.Execute(_sql, Parameters.Values);
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// Parameters bind by position, as with Jet; the name is not used.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }
}
