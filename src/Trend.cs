/*
 * Holds one trend log identified by its path, with bindable lists of samples and events, the start
 * time parsed from the path, and range settings. The static helper turns a list of objects into a
 * DataTable with one column per public property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace sollavex {
    public class Trend : INotifyPropertyChanged {
        public Trend(string path) {
            // For a path of the form /log/yyMMdd/HHmmss/LOG_name, group 1 captures the two
            // folders, slash included. A path that does not match leaves Time at
            // DateTime.MinValue.
            var match = Regex.Match(path, @"/log/([^_]+)/LOG_(.+)");
            if(match.Success) {
                try{
                    Time = DateTime.ParseExact(match.Groups[1].Value, "yyMMdd/HHmmss", CultureInfo.InvariantCulture);
                }
                catch(FormatException) {
                    // When the timestamp does not parse, Time keeps its default and the log is
                    // still kept.
                }
            }

            Path = path;
            Data = new BindingList<TrendSample>();
            Event = new BindingList<TrendEvent>();
        }

        public BindingList<TrendSample> Data { get; set; }

        public string Path { get; set; }

        public BindingList<TrendEvent> Event { get; set; }

        #region "色々"

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// These ranges are plain public fields, and nothing in this class changes them.
        /// </summary>
        public float VoltRange = 400f;

        public float AmpsRange = 4f;

        public float PowRange = 1600f;

        public DateTime Time;

        #region "ユーティリティ系"

        /// <summary>
        /// Columns come from typeof(T).GetProperties(), with Nullable types unwrapped to their
        /// underlying type so DataTable accepts them. A null property value is stored as DBNull.
        /// </summary>
        public static DataTable ListToDataTable<T>(List<T> list) {
            var dataTable = new DataTable();

            foreach(PropertyInfo info in typeof(T).GetProperties()) {
                dataTable.Columns.Add(new DataColumn(info.Name, Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType));
            }
            foreach(T t in list) {
                DataRow row = dataTable.NewRow();
                foreach(PropertyInfo info in typeof(T).GetProperties()) {
                    row[info.Name] = info.GetValue(t, null) ?? DBNull.Value;
                }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }
        #endregion
    }
}
