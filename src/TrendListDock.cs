/*
 * Dock window that lists trend data files from the instrument in a read-only grid and opens a
 * selected one. A refresh clears the list and queues a list query for sending; each reply line is
 * passed to ProcTrendListString, which adds one entry to the bound list on the UI thread. The
 * download button opens a TrendDock document for the selected path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace sollavex
{
    public partial class TrendListDock : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private readonly BindingList<Trend> _trends;

        public TrendListDock()
        {
            _trends = new BindingList<Trend>();
            InitializeComponent();
            InitializeDataGrid();
        }

        //Trend List Grid 초기화
        private void InitializeDataGrid()
        {
            dataGridTrendList.AutoGenerateColumns = true;
            dataGridTrendList.AllowUserToAddRows = false;

            dataGridTrendList.DataSource = _trends;
            // The column exists only because AutoGenerateColumns builds one per public property
            // when DataSource is set, so this relies on Trend having a Path property.
            var pathColumn = dataGridTrendList.Columns["Path"];
            pathColumn.Name = "Path";
            pathColumn.HeaderText = Properties.Resources.TrendListDock_InitializeDataGrid_Trend_Data;
            pathColumn.DataPropertyName = "Path";

            foreach (DataGridViewColumn col in dataGridTrendList.Columns)
            {
                col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            }
        }

        //Trend List 리프래시
        public void TrendListRefresh()
        {
            _trends.Clear();
            Program.main.TxQue.Add(new Packet() { Str = "MEMory:TREnd:LIST?\r\n" });
        }

        //Trend List Refresh 버튼
        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            TrendListRefresh();
        }

        //Trend List RX 데이터
        public void ProcTrendListString(string s)
        {
            // Invoke needs a live window handle, so replies that arrive before the window is shown
            // or after it closes are dropped.
            if (!IsHandleCreated || IsDisposed)
                return;

            var regex = new Regex("\"L\",(?<idx>[0-9]+),\"(?<path>[^\"]+)\"");
            var match = regex.Match(s);
            if (match.Success)
            {
                var trend = new Trend(match.Groups["path"].Value);
                // The bound list drives the grid, so it is changed on the UI thread; Invoke blocks
                // the caller until the add has run.
                this.Invoke(new MethodInvoker(() =>
                {
                    _trends.Add(trend);
                }));
            }
        }

        //Trend List Download 버튼
        private void toolStripButtonDownload_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected.
            if (dataGridTrendList.SelectedRows.Count > 0)
            {
                var dock = new TrendDock(dataGridTrendList.SelectedRows[0].Cells["Path"].Value.ToString());
                dock.Show(Program.main.DockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            }
        }
    }
}
