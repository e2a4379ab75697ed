/*
 * Holds captured inrush-current samples in one binding list that feeds both a grid and a time/amps
 * line chart, and exports them to an Excel workbook. The Read button clears the list, suspends
 * grid drawing and queues a "MEM:INR?" command packet. Reply lines are then passed to
 * ProcInrushString, which parses them into progress updates, a range value or samples, and an
 * empty string ends the transfer by resuming drawing, choosing the Y label format and rebinding
 * the chart. Export picks a file path, deletes any old file and then runs ExportWorkerMethod
 * through WaitWindow, which writes every sample through OleDb.
 */
namespace sollavex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using sollavex.Properties;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class InrushDock : DockContent
    {
        /// <summary>
        /// The single sample store: the grid and the chart both use it as their DataSource, and
        /// export reads it, so clearing or adding here changes all three.
        /// </summary>
        private readonly BindingList<InrushSample> _inrush;

        /// <summary>
        /// Shared tooltip for chart hover; it is emptied and shown again on each mouse move that
        /// lands on a new position.
        /// </summary>
        private readonly CustomizedToolTip _myToolTip = new CustomizedToolTip();

        /// <summary>
        /// Last mouse position handled by the hover code. It starts as Point.Empty (0,0), so a
        /// repeat at (0,0) is never skipped.
        /// </summary>
        private Point _prevPosition;

        /// <summary>
        /// Set by ExportWorkStart from the save dialog and read by ExportWorkerMethod, so it must
        /// be assigned before the worker runs.
        /// </summary>
        private string _savePath;

        /// <summary>
        /// Current zoom mode; the Zoom button flips it and passes it to ZoomToggle.
        /// </summary>
        private bool _zoom = true;

        /// <summary>
        /// Range reported by a "RANGE" reply line. It picks the decimal places for axis labels and
        /// tooltips, and while it is 0 the three-decimal format is used.
        /// </summary>
        private int _inrushRange;

        public InrushDock()
        {
            // Designer controls must exist before the list is bound to them below.
            this.InitializeComponent();

            // Created before both Initialize calls, because each of them binds a control to this
            // list.
            this._inrush = new BindingList<InrushSample>();

            this.InitializeDataGrid();
            this.InitializeChart();

            // Zoom starts enabled, matching the initial _zoom value.
            this.ZoomToggle(this._zoom);
        }

        /// <summary>
        /// Turns cursor selection and zooming on both axes on or off. Interval 0 lets the cursor
        /// and selection move freely instead of snapping to a step.
        /// </summary>
        private void ZoomToggle(bool enabled)
        {
            this.chartInrush.ChartAreas[0].CursorX.IsUserEnabled = enabled;
            this.chartInrush.ChartAreas[0].CursorX.IsUserSelectionEnabled = enabled;
            this.chartInrush.ChartAreas[0].CursorX.Interval = 0;
            this.chartInrush.ChartAreas[0].AxisX.ScaleView.Zoomable = enabled;
            this.chartInrush.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
            this.chartInrush.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            this.chartInrush.ChartAreas[0].AxisX.ScaleView.SmallScrollMinSize = 0f;

            this.chartInrush.ChartAreas[0].CursorY.IsUserEnabled = enabled;
            this.chartInrush.ChartAreas[0].CursorY.IsUserSelectionEnabled = enabled;
            this.chartInrush.ChartAreas[0].CursorY.Interval = 0;
            this.chartInrush.ChartAreas[0].AxisY.ScaleView.Zoomable = enabled;
            this.chartInrush.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = true;
            this.chartInrush.ChartAreas[0].AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            this.chartInrush.ChartAreas[0].AxisY.ScaleView.SmallScrollMinSize = 0f;

            // On disable, NaN hides the cursor lines and ZoomReset(9999) undoes up to 9999 stacked
            // zoom levels, which returns both axes to the full view.
            if (!enabled)
            {
                this.chartInrush.ChartAreas[0].CursorX.SetCursorPosition(double.NaN);
                this.chartInrush.ChartAreas[0].CursorY.SetCursorPosition(double.NaN);

                this.chartInrush.ChartAreas[0].AxisX.ScaleView.ZoomReset(9999);
                this.chartInrush.ChartAreas[0].AxisY.ScaleView.ZoomReset(9999);
            }
        }

        /// <summary>
        /// Picks the Y-axis label format from _inrushRange so the number of decimals shrinks as the
        /// range grows. Example: a range of 250 falls in the third branch, so 42.5 is shown as
        /// "042.5A"; a range of 1000 or more shows whole amps.
        /// </summary>
        private void ChartLabel()
        {
            if (this._inrushRange < 10)
            {
                this.chartInrush.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}A";
            }
            else if (this._inrushRange < 100)
            {
                this.chartInrush.ChartAreas[0].AxisY.LabelStyle.Format = "{0:00.00}A";
            }
            else if (this._inrushRange < 1000)
            {
                this.chartInrush.ChartAreas[0].AxisY.LabelStyle.Format = "{0:000.0}A";
            }
            else
            {
                this.chartInrush.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0000}A";
            }
        }

        /// <summary>
        /// Binds the chart to the sample list and styles it. The Y member is set to "Val" here,
        /// replacing the member given at design time, so the series reads the Time and Val
        /// properties of each sample.
        /// </summary>
        private void InitializeChart()
        {
            this.chartInrush.DataSource = this._inrush;

            this._myToolTip.ToolTipIcon = ToolTipIcon.Info;
            this._myToolTip.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this._myToolTip.AutoSize = false;
            // A fixed 256x45 size with AutoSize off keeps the two-line hover text in a box of
            // steady size.
            this._myToolTip.Size = new Size(256, 45);

            this.chartInrush.Series[0].XValueMember = "Time";
            this.chartInrush.Series[0].YValueMembers = "Val";
            Color color = Color.FromArgb(134, 134, 134);
            this.chartInrush.ChartAreas[0].Name = "Data";
            this.chartInrush.Series[0].Color = Color.FromArgb(60, 103, 154);
            this.chartInrush.Series[0].BorderWidth = 2;

            this.chartInrush.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}A";
            // X labels show time down to milliseconds, since the samples are closer together than
            // a second.
            this.chartInrush.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss:fff";
            this.chartInrush.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
            this.chartInrush.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
            // No margin on X, so the line starts and ends at the plot edges.
            this.chartInrush.ChartAreas[0].AxisX.IsMarginVisible = false;

            // The inner plot takes 90% of the area in each direction, with 10% left on the left
            // for Y labels.
            this.chartInrush.ChartAreas[0].InnerPlotPosition.X = 10;
            this.chartInrush.ChartAreas[0].InnerPlotPosition.Y = 0;
            this.chartInrush.ChartAreas[0].InnerPlotPosition.Width = 90;
            this.chartInrush.ChartAreas[0].InnerPlotPosition.Height = 90;

            this.chartInrush.ChartAreas[0].AxisX.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisX2.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY2.LineColor = color;

            this.chartInrush.ChartAreas[0].AxisX.MajorGrid.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY.MajorGrid.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisX2.MajorGrid.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY2.MajorGrid.LineColor = color;

            this.chartInrush.ChartAreas[0].AxisX.MinorGrid.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY.MinorGrid.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisX2.MinorGrid.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY2.MinorGrid.LineColor = color;

            this.chartInrush.ChartAreas[0].AxisX.MajorTickMark.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY.MajorTickMark.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisX2.MajorTickMark.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY2.MajorTickMark.LineColor = color;

            this.chartInrush.ChartAreas[0].AxisX.MinorTickMark.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY.MinorTickMark.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisX2.MinorTickMark.LineColor = color;
            this.chartInrush.ChartAreas[0].AxisY2.MinorTickMark.LineColor = color;

            // The remaining settings only set label font auto-fitting and the area's look.
            this.chartInrush.ChartAreas[0].AlignmentOrientation = AreaAlignmentOrientations.All;
            this.chartInrush.ChartAreas[0].AxisX.LabelAutoFitMinFontSize = 8;
            this.chartInrush.ChartAreas[0].AxisX.LabelAutoFitMaxFontSize = 12;
            this.chartInrush.ChartAreas[0].AxisX2.LabelAutoFitMinFontSize = 8;
            this.chartInrush.ChartAreas[0].AxisX2.LabelAutoFitMaxFontSize = 12;
            this.chartInrush.ChartAreas[0].AxisY.LabelAutoFitMinFontSize = 8;
            this.chartInrush.ChartAreas[0].AxisY.LabelAutoFitMaxFontSize = 12;
            this.chartInrush.ChartAreas[0].AxisY2.LabelAutoFitMinFontSize = 8;
            this.chartInrush.ChartAreas[0].AxisY2.LabelAutoFitMaxFontSize = 12;
            this.chartInrush.ChartAreas[0].IsSameFontSizeForAllAxes = true;
            this.chartInrush.ChartAreas[0].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;
            this.chartInrush.ChartAreas[0].AxisX2.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont | LabelAutoFitStyles.StaggeredLabels | LabelAutoFitStyles.WordWrap;
            this.chartInrush.ChartAreas[0].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont | LabelAutoFitStyles.StaggeredLabels | LabelAutoFitStyles.WordWrap;
            this.chartInrush.ChartAreas[0].AxisY2.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont | LabelAutoFitStyles.StaggeredLabels | LabelAutoFitStyles.WordWrap;
            this.chartInrush.ChartAreas[0].AxisY.IsStartedFromZero = false;

            this.chartInrush.ChartAreas[0].BackColor = Color.White;
            // The plot background fades from white at the top to a blend of the series colour with
            // white at the bottom.
            this.chartInrush.ChartAreas[0].BackSecondaryColor = DrawUtil.Blend(this.chartInrush.Series[0].Color, Color.White, 75);
            this.chartInrush.ChartAreas[0].BackGradientStyle = GradientStyle.TopBottom;
            this.chartInrush.ChartAreas[0].BorderColor = color;
            this.chartInrush.ChartAreas[0].BorderDashStyle = ChartDashStyle.Solid;
            this.chartInrush.ChartAreas[0].BorderWidth = 1;
            this.chartInrush.ChartAreas[0].ShadowOffset = 2;
        }

        /// <summary>
        /// Lets the grid build its columns from the sample properties, then adjusts the Time and
        /// Val columns if they exist; the null checks leave the grid as generated when a column is
        /// missing.
        /// </summary>
        private void InitializeDataGrid()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle { Font = new Font("Consolas", 9, FontStyle.Regular) };

            this.dataGridInrushData.RowsDefaultCellStyle = cellStyle;

            this.dataGridInrushData.AutoGenerateColumns = true;
            this.dataGridInrushData.AllowUserToAddRows = false;
            // With AutoGenerateColumns on, setting the DataSource is what creates the columns
            // looked up below.
            this.dataGridInrushData.DataSource = this._inrush;

            CultureInfo currentThreadCulture = CultureInfo.CurrentCulture;

            DataGridViewColumn timeColumn = this.dataGridInrushData.Columns["Time"];
            if (timeColumn != null)
            {
                timeColumn.Name = "Time";
                timeColumn.HeaderText = "Time";
                timeColumn.DataPropertyName = "Time";
                // Combines the user's short date pattern with a time that keeps milliseconds,
                // matching the precision of the incoming samples.
                timeColumn.DefaultCellStyle.Format = currentThreadCulture.DateTimeFormat.ShortDatePattern + " HH:mm:ss:fff";
            }

            DataGridViewColumn valueColumn = this.dataGridInrushData.Columns["Val"];
            if (valueColumn != null)
            {
                valueColumn.Name = "Val";
                valueColumn.HeaderText = Resources.InrushDock_InitializeDataGrid_Amps;
                valueColumn.DataPropertyName = "Val";
                valueColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            // set the property of each column autosizemode property to AllCellsExceptHeader.                             
            foreach (DataGridViewColumn column in this.dataGridInrushData.Columns)
            {
                // Columns size to their cell contents but ignore header width.
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            }
        }

        /// <summary>
        /// Starts a new read: the list is cleared before the request is queued so that old and new
        /// samples never mix. Grid drawing stays suspended until ProcInrushString receives the
        /// empty end marker.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this._inrush.Clear();
            ControlHelper.SuspendDrawing(this.dataGridInrushData);
            Program.main.TxQue.Add(new Packet { Str = "MEM:INR?\r\n" });
        }

        /// <summary>
        /// Handles one reply line. Every UI change goes through Invoke so that it runs on the
        /// control's thread. A line must match "I",idx,"time",val; non-matching lines and
        /// unparsable numbers are ignored without error.
        /// </summary>
        public void ProcInrushString(string s)
        {
            // An empty string marks the end of the transfer: drawing resumes, the label format
            // follows the last range and the chart is rebound once instead of after each sample.
            if (s == string.Empty)
            {
                this.Invoke(new MethodInvoker(() => ControlHelper.ResumeDrawing(this.dataGridInrushData)));
                this.Invoke(new MethodInvoker(this.ChartLabel));
                this.Invoke(new MethodInvoker(() => this.chartInrush.DataBind()));
                return;
            }

            Regex regex = new Regex("\"I\",(?<idx>[^,]+),\"(?<time>[^\"]+)\",(?<val>[^,]+)");
            Match match = regex.Match(s);
            if (match.Success)
            {
                int index;
                try
                {
                    index = int.Parse(match.Groups["idx"].Value, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    return;
                }

                // A negative index marks a control line rather than a sample. Example:
                // "I",-1,"CNT",500 sets the wait-window progress maximum to 500 and resets its
                // value to 0; "I",-1,"RANGE",50 sets the range so labels use two decimals.
                if (index < 0)
                {
                    if (match.Groups["time"].Value == "CNT")
                    {
                        int maxVal;
                        try
                        {
                            maxVal = int.Parse(match.Groups["val"].Value, CultureInfo.InvariantCulture);
                        }
                        catch (FormatException)
                        {
                            return;
                        }
                        Program.main.WaitWindowProgressMax = maxVal;
                        Program.main.WaitWindowProgressVal = 0;
                    }
                    else if (match.Groups["time"].Value == "RANGE")
                    {
                        try
                        {
                            this._inrushRange = int.Parse(match.Groups["val"].Value, CultureInfo.InvariantCulture);
                        }
                        catch (FormatException)
                        {
                        }
                    }
                }
                else
                {

                    // For a sample, its index becomes the progress value, counting toward the CNT
                    // maximum.
                    Program.main.WaitWindowProgressVal = index;

                    DateTime dt;
                    try
                    {
                        // The time must match this exact pattern, milliseconds included; any other
                        // form drops the line.
                        dt = DateTime.ParseExact(match.Groups["time"].Value, "yyyy-MM-dd HH:mm:ss:fff", CultureInfo.InvariantCulture);
                    }
                    catch (FormatException)
                    {
                        return;
                    }

                    float val;
                    try
                    {
                        val = float.Parse(match.Groups["val"].Value, CultureInfo.InvariantCulture);
                    }
                    catch (FormatException)
                    {
                        return;
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    InrushSample sample = new InrushSample(dt, val);

                    // Samples arriving once the dock is disposed or before its handle exists are
                    // dropped, since Invoke needs a live handle.
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.Invoke(new MethodInvoker(() => this._inrush.Add(sample)));
                    }
                }
            }
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.chartInrush.DataBind();
        }

        /// <summary>
        /// Zoom button: flips the mode and applies it; turning it off also resets any zoom.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            this._zoom = !this._zoom;
            this.ZoomToggle(this._zoom);
        }

        /// <summary>
        /// Unzoom button: ZoomReset without an argument undoes one zoom level per click on each
        /// axis.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            this.chartInrush.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            this.chartInrush.ChartAreas[0].AxisY.ScaleView.ZoomReset();
        }

        /// <summary>
        /// Shows a tooltip with the time and value of the data point under the mouse. Repeated
        /// events at the same position return early, so the tooltip is not removed and shown again
        /// while the mouse is still.
        /// </summary>
        private void chartInrush_MouseMove(object sender, MouseEventArgs e)
        {
            Chart chart = sender as Chart;

            if (chart == null)
            {
                return;
            }

            var currentPosition = e.Location;
            if (!this._prevPosition.IsEmpty && currentPosition == this._prevPosition)
            {
                return;
            }

            this._myToolTip.RemoveAll();
            this._prevPosition = currentPosition;

            // Only data points are hit-tested; the loop shows the first point found and stops.
            var results = chart.HitTest(currentPosition.X, currentPosition.Y, false, ChartElementType.DataPoint);
            foreach (var result in results)
            {
                if (result.ChartElementType == ChartElementType.DataPoint)
                {
                    var dataPoint = result.Object as DataPoint;
                    if (dataPoint != null)
                    {
                        // The chart holds time X values as OLE Automation dates, so they are
                        // turned back into DateTime for display.
                        var d = DateTime.FromOADate(dataPoint.XValue);
                        string toolTipText = "Time  : " + String.Format("{0:HH:mm:ss:fff}", d) + "\r\nValue : ";

                        // The same range thresholds as ChartLabel, so the tooltip shows the same
                        // number of decimals as the axis.
                        if (this._inrushRange < 10)
                        {
                            toolTipText += String.Format("{0:0.000}A", dataPoint.YValues[0]);
                        }
                        else if (this._inrushRange < 100)
                        {
                            toolTipText += String.Format("{0:00.00}A", dataPoint.YValues[0]);
                        }
                        else if (this._inrushRange < 1000)
                        {
                            toolTipText += String.Format("{0:000.0}A", dataPoint.YValues[0]);
                        }
                        else
                        {
                            toolTipText += String.Format("{0:0000}A", dataPoint.YValues[0]);
                        }

                        // Drawn 15 pixels below the cursor so that it does not cover the point.
                        this._myToolTip.Show(toolTipText, chart, currentPosition.X, currentPosition.Y + 15);
                        break;
                    }
                }
            }
        }

        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            this.ExportWorkStart();
        }

        /// <summary>
        /// Writes every sample to the Excel file through the Jet OLE DB provider and reports
        /// progress as a percentage. The wait window and message boxes are reached only through
        /// Invoke, so UI work runs on the control's thread.
        /// </summary>
        private void ExportWorkerMethod(object sender, WaitWindowEventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
                {
                var waitWindowGui = sender as WaitWindowGui;
                if (waitWindowGui != null)
                {
                    waitWindowGui.SetProgress(0, 100);
                }
                }));

            try
            {
                // The Data Source is the chosen path without its last four characters, so
                // "Inrush_x.xls" is passed as "Inrush_x".
                OleDbConnection objConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this._savePath.Remove(this._savePath.Length - 4, 4) + ";" +
                    "Extended Properties=Excel 8.0");

                objConn.Open();

                // Makes a sheet named Inrush with a text column for the time and a float column
                // for the amps.
                OleDbCommand objCmdCreate = new OleDbCommand("CREATE TABLE Inrush(DataTime CHAR(25), Amps Float);", objConn);
                objCmdCreate.ExecuteNonQuery();

                int i = 0;
                foreach (InrushSample inrushSample in this._inrush)
                {
                    // OleDb binds "?" markers by position, so the parameters must be added in
                    // column order; their names are not used for binding.
                    OleDbCommand objCmdInsert = new OleDbCommand("INSERT INTO Inrush VALUES(?, ?)", objConn);
                    // Time is written as text in the same pattern the reply lines use.
                    objCmdInsert.Parameters.AddWithValue("@DataTime", string.Format("{0:yyyy-MM-dd HH:mm:ss:fff}", inrushSample.Time));
                    objCmdInsert.Parameters.AddWithValue("@Amps", inrushSample.Val);
                    objCmdInsert.ExecuteNonQuery();

                    // The index is copied to a local so the Invoke delegate uses this sample's
                    // value. Example: sample 49 of 200 gives 4900 / 200 = 24 percent, with integer
                    // division.
                    int sampleIndex = i;
                    this.Invoke(new MethodInvoker(() =>
                    {
                        var waitWindowGui = sender as WaitWindowGui;
                        if (waitWindowGui != null)
                        {
                            waitWindowGui.SetProgress((sampleIndex * 100) / this._inrush.Count, 100);
                        }
                    }));

                    i++;
                }

                objConn.Close();
            }
            catch (Exception exc)
            {
                // Any failure ends the export with a console message and a message to the user, and a
                // result is still set below.
                Console.WriteLine(exc);
                this.Invoke(new MethodInvoker(() => MessageBox.Show(exc.Message)));
            }

            // The result is the text of the first argument if one was given, else a fixed string.
            if (e.Arguments.Count > 0)
            {
                e.Result = e.Arguments[0].ToString();
            }
            else
            {
                e.Result = "Hello World";
            }
        }

        /// <summary>
        /// Checks that there is data, asks for a file name, deletes any old file at that path and
        /// then starts the export worker.
        /// </summary>
        private void ExportWorkStart()
        {
            if (this._inrush.Count == 0)
            {
                MessageBox.Show(Resources.There_is_no_data_);
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The suggested name comes from the first sample's time, giving for example "Inrush_"
            // followed by yyMMdd_HHmmss and ".xls".
            saveFileDialog.FileName = "Inrush_" + this._inrush[0].Time.ToString("yyMMdd_HHmmss") + ".xls";
            saveFileDialog.Filter = "Excel files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this._savePath = saveFileDialog.FileName;

                try
                {
                    // File.Delete raises no error when the file does not exist. A bad directory or
                    // a file in use shows a message, and the remaining listed errors end the
                    // export silently.
                    File.Delete(this._savePath);
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (DirectoryNotFoundException)
                {
                    MessageBox.Show(Resources.The_path_is_incorrect_);
                    return;
                }
                catch (IOException)
                {
                    MessageBox.Show(Resources.The_file_is_in_use_);
                    return;
                }
                catch (NotSupportedException)
                {
                    return;
                }
                catch (UnauthorizedAccessException)
                {
                    return;
                }

                this.Invoke(new MethodInvoker(delegate
                    {
                        // WaitWindow runs ExportWorkerMethod and passes it the sender and event
                        // arguments used for progress and the result.
                        WaitWindow.Show(this.ExportWorkerMethod, null);
                    }));
            }
        }
    }
}
