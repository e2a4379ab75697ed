/*
 * Requests one stored trend recording by sending query strings, then shows it in a dockable window
 * as a sample grid, event grids and several charts. The constructor adds a data query and an
 * event-list query, each tagged with this window, to Program.main.TxQue. TrendDataAdd and
 * TrendEventAdd then accept the replies one text line per call, marshal each line onto the UI
 * thread with Invoke, and append parsed rows to the shared _trend object; an empty line ends a
 * stream, resumes grid drawing and rebuilds the charts through TrendVaChart. Per-event waveform
 * and RMS downloads work the same way, with reqEventNum naming the event being filled. Four export
 * paths write samples, events, or one event's wave or RMS series to an .xls workbook through the
 * Jet OLE DB provider under WaitWindow, passing the chosen file from the start method to the
 * worker through _savePath.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;

#endregion

namespace sollavex
{
    /// <summary>
    /// Derives from the docking library's DockContent so the trend view can be docked like the
    /// program's other panes. One instance owns one Trend object, and every handler below reads or
    /// writes that object.
    /// </summary>
    public class TrendDock : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// One tooltip shared by all the chart MouseMove handlers. Each handler calls RemoveAll
        /// before showing new text, so at most one tip from this window shows at a time. It is
        /// styled once in InitializeChartToolTip and disposed separately in Dispose.
        /// </summary>
        private readonly CustomizedToolTip _myToolTip = new CustomizedToolTip();

        #region 차트 데이터 모음 컬렉션
        /// <summary>
        /// Shared X values for every DataBindXY call in TrendVaChart. Each float list below holds
        /// one value per sample at the same index, so all 23 lists must have the same length when
        /// they are bound. The fields are readonly and are cleared and refilled rather than
        /// replaced, so the same list instances stay in use for the life of the window.
        /// </summary>
        private readonly BindingList<DateTime> _chartDataTime;
        /// <summary>
        /// Voltage max, mean and min per sample. Max and min are bound together to the voltage
        /// range series, and the mean goes to the voltage line series.
        /// </summary>
        private readonly BindingList<float> _chartDataVoltMax;
        private readonly BindingList<float> _chartDataVoltMean;
        private readonly BindingList<float> _chartDataVoltMin;
        private readonly BindingList<float> _chartDataAmpMax;
        private readonly BindingList<float> _chartDataAmpMean;
        private readonly BindingList<float> _chartDataAmpMin;
        /// <summary>
        /// The four dip/swell lists take the per-cycle High and Low fields of each sample
        /// (VoltageRmsCycleH/L and CurrentRmsCycleH/L) and feed only the two range series on
        /// chartCyRms.
        /// </summary>
        private readonly BindingList<float> _chartDataVoltDipSwellMax;
        private readonly BindingList<float> _chartDataVoltDipSwellMin;
        private readonly BindingList<float> _chartDataAmpDipSwellMax;
        private readonly BindingList<float> _chartDataAmpDipSwellMin;
        /// <summary>
        /// The watt, VA and var triples all go to chartPow, each as one mean line series plus one
        /// max/min range series.
        /// </summary>
        private readonly BindingList<float> _chartDataWattMax;
        private readonly BindingList<float> _chartDataWattMean;
        private readonly BindingList<float> _chartDataWattMin;
        private readonly BindingList<float> _chartDataVaMax;
        private readonly BindingList<float> _chartDataVaMean;
        private readonly BindingList<float> _chartDataVaMin;
        private readonly BindingList<float> _chartDataVarMax;
        private readonly BindingList<float> _chartDataVarMean;
        private readonly BindingList<float> _chartDataVarMin;
        /// <summary>
        /// The frequency triple feeds chartFreq, whose Y labels use a fixed two-decimal Hz format
        /// rather than a range-based one.
        /// </summary>
        private readonly BindingList<float> _chartDataFreqMax;
        private readonly BindingList<float> _chartDataFreqMean;
        private readonly BindingList<float> _chartDataFreqMin;
        #endregion

        /// <summary>
        /// Holds the sample list, the event list, the path, the base time and the volt/amp/power
        /// ranges. Every data handler, chart binder and exporter in this class reads or writes it.
        /// </summary>
        private readonly Trend _trend;
        /// <summary>
        /// Last mouse position seen by any chart MouseMove handler. It is shared across all charts,
        /// so it only suppresses repeated events at identical coordinates. It also never matches at
        /// (0,0), because Point.IsEmpty is true there and the check then skips the comparison.
        /// </summary>
        private Point _prevPosition;
        /// <summary>
        /// Set by each Export...WorkStart method just before WaitWindow.Show and read by the
        /// matching worker to build the connection string. All four exports share this one field,
        /// so the start step must always come before its worker.
        /// </summary>
        private string _savePath;
        /// <summary>
        /// Index into _trend.Event of the latest wave or RMS download request. It is set from the
        /// selected row's Idx cell by the download buttons and read by the matching Add and
        /// DownloadFinish methods to choose which event's Wave or Rms list to fill and bind.
        /// </summary>
        private int reqEventNum;

        
        /// <summary>
        /// Builds the window for one trend path. The order is: create the data object, create the
        /// chart lists, build the controls, bind the grids to the still-empty lists, then queue the
        /// two queries. The replies can therefore only land in grids that already exist.
        /// </summary>
        public TrendDock(string trendPath)
        {
            // Created first because the grid bindings and the queued query strings below depend on
            // it.
            _trend = new Trend(trendPath);

            #region 차트 데이터 컬렉션 초기화
            // These readonly lists must be assigned here in the constructor. They are filled only
            // later, by TrendVaChart.
            _chartDataTime = new BindingList<DateTime>();
            _chartDataVoltMax = new BindingList<float>();
            _chartDataVoltMean = new BindingList<float>();
            _chartDataVoltMin = new BindingList<float>();
            _chartDataAmpMax = new BindingList<float>();
            _chartDataAmpMean = new BindingList<float>();
            _chartDataAmpMin = new BindingList<float>();
            _chartDataVoltDipSwellMax = new BindingList<float>();
            _chartDataVoltDipSwellMin = new BindingList<float>();
            _chartDataAmpDipSwellMax = new BindingList<float>();
            _chartDataAmpDipSwellMin = new BindingList<float>();
            _chartDataWattMax = new BindingList<float>();
            _chartDataWattMean = new BindingList<float>();
            _chartDataWattMin = new BindingList<float>();
            _chartDataVaMax = new BindingList<float>();
            _chartDataVaMean = new BindingList<float>();
            _chartDataVaMin = new BindingList<float>();
            _chartDataVarMax = new BindingList<float>();
            _chartDataVarMean = new BindingList<float>();
            _chartDataVarMin = new BindingList<float>();
            _chartDataFreqMax = new BindingList<float>();
            _chartDataFreqMean = new BindingList<float>();
            _chartDataFreqMin = new BindingList<float>();
            #endregion

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Builds the tab title from the path: drop the first 5 characters, turn slashes into
            // spaces, keep 13 characters. For example, "ABCDE12/34/56/78/90/1" becomes
            // "12/34/56/78/90/1", then "12 34 56 78 90 1", then "12 34 56 78 9". Paths shorter
            // than 18 characters make Substring throw.
            Text = trendPath.Remove(0, 5).Replace("/", " ").Substring(0, 13);
            
            // Add any constructor code after InitializeComponent call
            InitializeDataGridSpreadsheet();
            // All three event grids start out bound to the same _trend.Event list. The RMS and
            // wave grids are rebound to filtered copies whenever their tab is selected (see
            // tabControl1_Selected).
            InitializeDataGridEvent(dataGridViewEvent);
            InitializeDataGridEvent(dataGridViewEventRms);
            InitializeDataGridEvent(dataGridViewEventWave);

            // The energy tab page and its chart2 are still built by InitializeComponent. Removing
            // the page here keeps it off the tab strip.
            tabControl1.TabPages.Remove(tabPageEnergy);
            
            InitializeChartToolTip();

            // Two queries are queued in this order: sample data, then the event list. Each carries
            // the path in double quotes and ends with CRLF. Tag = this ties the packet to this
            // window.
            Program.main.TxQue.Add(new Packet { Str = "MEMory:TREnd:DATA? \"" + trendPath + "\"\r\n", Tag = this });
            Program.main.TxQue.Add(new Packet { Str = "MEMory:TREnd:EVENt:LIST? \"" + trendPath + "\"\r\n", Tag = this });
        }

        /// <summary>
        /// Sealing the override means the assignment to Text in the constructor calls a member that
        /// no subclass can replace.
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Sets the tooltip's icon, bold font and a fixed size once. The MouseMove handlers only
        /// change its text and position.
        /// </summary>
        private void InitializeChartToolTip()
        {
            _myToolTip.ToolTipIcon = ToolTipIcon.Info;
            _myToolTip.Font = new Font("Tahoma", 10, FontStyle.Bold);
            _myToolTip.AutoSize = false;
            _myToolTip.Size = new Size(256, 90);
        } 

        #region 트랜드를 차트에 그린다
        /// <summary>
        /// Rebuilds every chart series from _trend.Data. It clears all lists, appends one entry per
        /// sample to each, binds X/Y pairs to the named series, and sets axis label formats from
        /// the ranges. It runs at the end of both the data stream and the event stream, so a normal
        /// load calls it twice; clearing first keeps the second call from doubling the points.
        /// </summary>
        public void TrendVaChart()
        {
            #region 차트에 데이터를 바인딩한다
            _chartDataTime.Clear();
            _chartDataVoltMax.Clear();
            _chartDataVoltMean.Clear();
            _chartDataVoltMin.Clear();
            _chartDataAmpMax.Clear();
            _chartDataAmpMean.Clear();
            _chartDataAmpMin.Clear();
            _chartDataVoltDipSwellMax.Clear();
            _chartDataVoltDipSwellMin.Clear();
            _chartDataAmpDipSwellMax.Clear();
            _chartDataAmpDipSwellMin.Clear();
            _chartDataWattMax.Clear();
            _chartDataWattMean.Clear();
            _chartDataWattMin.Clear();
            _chartDataVaMax.Clear();
            _chartDataVaMean.Clear();
            _chartDataVaMin.Clear();
            _chartDataVarMax.Clear();
            _chartDataVarMean.Clear();
            _chartDataVarMin.Clear();
            _chartDataFreqMax.Clear();
            _chartDataFreqMean.Clear();
            _chartDataFreqMin.Clear();
            // Each sample adds exactly one value to every list, which keeps all lists
            // index-aligned with _chartDataTime.
            foreach (TrendSample t in _trend.Data)
            {
                _chartDataTime.Add(t.DateTime);
                _chartDataVoltMax.Add(t.VoltageRmsH);
                _chartDataVoltMean.Add(t.VoltageRmsM);
                _chartDataVoltMin.Add(t.VoltageRmsL);
                _chartDataAmpMax.Add(t.CurrentRmsH);
                _chartDataAmpMean.Add(t.CurrentRmsM);
                _chartDataAmpMin.Add(t.CurrentRmsL);
                _chartDataVoltDipSwellMax.Add(t.VoltageRmsCycleH);
                _chartDataVoltDipSwellMin.Add(t.VoltageRmsCycleL);
                _chartDataAmpDipSwellMax.Add(t.CurrentRmsCycleH);
                _chartDataAmpDipSwellMin.Add(t.CurrentRmsCycleL);
                _chartDataWattMax.Add(t.WattH);
                _chartDataWattMean.Add(t.WattM);
                _chartDataWattMin.Add(t.WattL);
                _chartDataVaMax.Add(t.VaH);
                _chartDataVaMean.Add(t.VaM);
                _chartDataVaMin.Add(t.VaL);
                _chartDataVarMax.Add(t.VarH);
                _chartDataVarMean.Add(t.VarM);
                _chartDataVarMin.Add(t.VarL);
                _chartDataFreqMax.Add(t.FreqH);
                _chartDataFreqMean.Add(t.FreqM);
                _chartDataFreqMin.Add(t.FreqL);
            }

            // Range series take two Y values per point in the order {max, min}, matching
            // YValuesPerPoint = 2 set in InitializeComponent. Line series take only the mean. The
            // tooltip handlers rely on this order when they label YValues[0] as Max and YValues[1]
            // as Min.
            chartTrend.Series["SeriesVoltMinMax"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataVoltMax, _chartDataVoltMin });
            chartTrend.Series["SeriesVolt"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataVoltMean });
            chartTrend.Series["SeriesAmpMinMax"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataAmpMax, _chartDataAmpMin });
            chartTrend.Series["SeriesAmp"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataAmpMean });

            // Both dip/swell series are range series only: voltage in the first chart area and
            // current in the second. There is no mean line on this chart.
            chartCyRms.Series["SeriesVoltCyRms"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataVoltDipSwellMax, _chartDataVoltDipSwellMin });
            chartCyRms.Series["SeriesAmpCyRms"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataAmpDipSwellMax, _chartDataAmpDipSwellMin });
            // The volt range picks how many decimals the Y labels show, on both the RMS and the
            // dip/swell chart. For example, VoltRange 600 selects "{0:000.0}V", so 230.46 shows as
            // "230.5V" and 12.3 as "012.3V"; VoltRange 5 selects "{0:0.000}V", so 1.2 shows as
            // "1.200V". ChartAreas[0] is the voltage area because InitializeComponent adds it
            // first.
            if (_trend.VoltRange < 10)
            {
                chartTrend.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}V";
                chartCyRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}V";
            }
            else if (_trend.VoltRange < 100)
            {
                chartTrend.ChartAreas[0].AxisY.LabelStyle.Format = "{0:00.00}V";
                chartCyRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:00.00}V";
            }
            else if (_trend.VoltRange < 1000)
            {
                chartTrend.ChartAreas[0].AxisY.LabelStyle.Format = "{0:000.0}V";
                chartCyRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:000.0}V";
            }
            else
            {
                chartTrend.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0000}V";
                chartCyRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0000}V";
            }
            // The same thresholds applied to AmpsRange for ChartAreas[1], the current area, which
            // is added second in both charts.
            if (_trend.AmpsRange < 10)
            {
                chartTrend.ChartAreas[1].AxisY.LabelStyle.Format = "{0:0.000}A";
                chartCyRms.ChartAreas[1].AxisY.LabelStyle.Format = "{0:0.000}A";
            }
            else if (_trend.AmpsRange < 100)
            {
                chartTrend.ChartAreas[1].AxisY.LabelStyle.Format = "{0:00.00}A";
                chartCyRms.ChartAreas[1].AxisY.LabelStyle.Format = "{0:00.00}A";
            }
            else if (_trend.AmpsRange < 1000)
            {
                chartTrend.ChartAreas[1].AxisY.LabelStyle.Format = "{0:000.0}A";
                chartCyRms.ChartAreas[1].AxisY.LabelStyle.Format = "{0:000.0}A";
            }
            else
            {
                chartTrend.ChartAreas[1].AxisY.LabelStyle.Format = "{0:0000}A";
                chartCyRms.ChartAreas[1].AxisY.LabelStyle.Format = "{0:0000}A";
            }

            chartFreq.Series["SeriesFreq"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataFreqMean });
            chartFreq.Series["SeriesFreqMinMax"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataFreqMax, _chartDataFreqMin });
            // Frequency uses a fixed two-decimal format whatever the ranges are.
            chartFreq.ChartAreas[0].AxisY.LabelStyle.Format = "{0:00.00}Hz";

            // All six power series share chartPow's single chart area, and no range-based Y format
            // is applied to it.
            chartPow.Series["SeriesWatt"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataWattMean });
            chartPow.Series["SeriesWattMinMax"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataWattMax, _chartDataWattMin });
            chartPow.Series["SeriesVa"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataVaMean });
            chartPow.Series["SeriesVaMinMax"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataVaMax, _chartDataVaMin });
            chartPow.Series["SeriesVar"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataVarMean });
            chartPow.Series["SeriesVarMinMax"].Points
                .DataBindXY(_chartDataTime, new IEnumerable[] { _chartDataVarMax, _chartDataVarMin });

            // Every time axis shows the full date with seconds, unlike the tooltips, which use the
            // culture's short time.
            chartTrend.ChartAreas[0].AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm:ss";
            chartTrend.ChartAreas[1].AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm:ss";
            chartCyRms.ChartAreas[0].AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm:ss";
            chartCyRms.ChartAreas[1].AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm:ss";
            chartFreq.ChartAreas[0].AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm:ss";
            chartPow.ChartAreas[0].AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm:ss";
            #endregion
        }

        private void chartTrend_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds the same Time/Mean or Time/Max/Min tooltip text as chartTrend_MouseMove, from the
        /// first data point under the cursor on the sending chart.
        /// </summary>
        private void chartTrendVA_MouseMove(object sender, MouseEventArgs e)
        {
            Chart c = sender as Chart;
            if (c == null) return;

            Point pos = e.Location;

            // A repeated event at the same point leaves the current tip in place instead of
            // removing and re-showing it.
            if (_prevPosition.IsEmpty == false && pos == _prevPosition) return;

            _myToolTip.RemoveAll();
            _prevPosition = pos;

            // Asks only for DataPoint elements, with ignoreTransparent set to false. The loop
            // below returns after the first point it finds, so overlapping series show a single
            // tip.
            HitTestResult[] results = c.HitTest(pos.X, pos.Y, false,
                                                ChartElementType.DataPoint);

            foreach (HitTestResult r in results)
            {
                if (r.ChartElementType == ChartElementType.DataPoint)
                {
                    var dp = r.Object as DataPoint;
                    if (dp != null)
                    {
                        string val = "";

                        CultureInfo ci = CultureInfo.CurrentCulture;
                        string dateTimeFormatting = "{0:" + ci.DateTimeFormat.ShortDatePattern + " " + ci.DateTimeFormat.ShortTimePattern + "}";

                        // The series use DateTime X values, which the chart stores as OLE
                        // Automation dates; FromOADate turns them back into DateTime. The tooltip
                        // uses the culture's short date and short time, so it may drop the seconds
                        // that the axis labels show.
                        var d = DateTime.FromOADate(dp.XValue);
                        val += "Time : " + string.Format(dateTimeFormatting, d) + "\r\n";
                        // One Y value means a mean line series, and two mean a range series bound
                        // as {max, min} in TrendVaChart.
                        if (dp.YValues.Length == 1)
                        {
                            val += "Mean : " + string.Format("{0:0.000}", dp.YValues[0]) + "\r\n";
                        }
                        if (dp.YValues.Length == 2)
                        {
                            val += "Max : " + string.Format("{0:0.000}", dp.YValues[0]) + "\r\n";
                            val += "Min : " + string.Format("{0:0.000}", dp.YValues[1]) + "\r\n";
                        }

                        // The tip is placed 15 pixels below the cursor position on the chart.
                        _myToolTip.Show(val, c, pos.X, pos.Y + 15);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to chartEventWave. The X value is the wave sample's Idx and is converted to
        /// milliseconds as Idx × 200 / 2048. For example, Idx 512 gives 50.0, shown as "050.0ms".
        /// </summary>
        private void chartWave_MouseMove(object sender, MouseEventArgs e)
        {
            Chart c = sender as Chart;
            if (c == null) return;

            Point pos = e.Location;

            if (_prevPosition.IsEmpty == false && pos == _prevPosition) return;

            _myToolTip.RemoveAll();
            _prevPosition = pos;

            HitTestResult[] results = c.HitTest(pos.X, pos.Y, false,
                                                ChartElementType.DataPoint);

            foreach (HitTestResult r in results)
            {
                if (r.ChartElementType == ChartElementType.DataPoint)
                {
                    var dp = r.Object as DataPoint;
                    if (dp != null)
                    {
                        string val = "";

                        val += "Time : " + string.Format("{0:000.0}", dp.XValue * 200.0 / 2048.0) + "ms\r\n";
                        // The value text uses the same VoltRange thresholds as the chart axes.
                        // Only YValues[0] is read because the wave series carries one Y value per
                        // point.
                        if (_trend.VoltRange < 10)
                        {
                            val += "Value : " + string.Format("{0:0.000}V", dp.YValues[0]) + "\r\n";
                        }
                        else if (_trend.VoltRange < 100)
                        {
							val += "Value : " + string.Format("{0:00.00}V", dp.YValues[0]) + "\r\n";
                        }
                        else if (_trend.VoltRange < 1000)
                        {
							val += "Value : " + string.Format("{0:000.0}V", dp.YValues[0]) + "\r\n";
                        }
                        else
                        {
							val += "Value : " + string.Format("{0:0000}V", dp.YValues[0]) + "\r\n";
                        }
                        _myToolTip.Show(val, c, pos.X, pos.Y + 15);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Wired to chartEventRms. The X value is each RMS point's Time, bound as a DateTime, so
        /// the tip shows the clock time to milliseconds without the date.
        /// </summary>
        private void chartRms_MouseMove(object sender, MouseEventArgs e)
        {
            Chart c = sender as Chart;
            if (c == null) return;

            Point pos = e.Location;

            if (_prevPosition.IsEmpty == false && pos == _prevPosition) return;

            _myToolTip.RemoveAll();
            _prevPosition = pos;

            HitTestResult[] results = c.HitTest(pos.X, pos.Y, false,
                                                ChartElementType.DataPoint);

            foreach (HitTestResult r in results)
            {
                if (r.ChartElementType == ChartElementType.DataPoint)
                {
                    var dp = r.Object as DataPoint;
                    if (dp != null)
                    {
                        string val = "";

                        DateTime d = DateTime.FromOADate(dp.XValue);
                        val += "Time : " + string.Format("{0:HH:mm:ss:fff}", d) + "\r\n";
                        if (_trend.VoltRange < 10)
                        {
                            val += "Value : " + string.Format("{0:0.000}V", dp.YValues[0]) + "\r\n";
                        }
                        else if (_trend.VoltRange < 100)
                        {
                            val += "Value : " + string.Format("{0:00.00}V", dp.YValues[0]) + "\r\n";
                        }
                        else if (_trend.VoltRange < 1000)
                        {
                            val += "Value : " + string.Format("{0:000.0}V", dp.YValues[0]) + "\r\n";
						}
                        else
                        {
                            val += "Value : " + string.Format("{0:0000}V", dp.YValues[0]) + "\r\n";
						}

                        _myToolTip.Show(val, c, pos.X, pos.Y + 15);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Handles MouseMove for chartTrend, chartCyRms, chartFreq, chartPow and chart2. Because
        /// one handler serves voltage, current, frequency and power charts, values are printed with
        /// three decimals and no unit. Points on chartCyRms all come from range series, so they
        /// always show Max/Min.
        /// </summary>
        private void chartTrend_MouseMove(object sender, MouseEventArgs e)
        {
            Chart c = sender as Chart;
            if (c == null) return;

            Point pos = e.Location;

            if (_prevPosition.IsEmpty == false && pos == _prevPosition) return;

            _myToolTip.RemoveAll();
            _prevPosition = pos;

            HitTestResult[] results = c.HitTest(pos.X, pos.Y, false,
                                                ChartElementType.DataPoint);

            foreach (HitTestResult r in results)
            {
                if (r.ChartElementType == ChartElementType.DataPoint)
                {
                    var dp = r.Object as DataPoint;
                    if (dp != null)
                    {
                        string val = "";

                        CultureInfo ci = CultureInfo.CurrentCulture;
                        string dateTimeFormatting = "{0:" + ci.DateTimeFormat.ShortDatePattern + " " + ci.DateTimeFormat.ShortTimePattern + "}";

                        var d = DateTime.FromOADate(dp.XValue);
                        val += "Time : " + string.Format(dateTimeFormatting, d) + "\r\n";
                        if (dp.YValues.Length == 1)
                        {
                            val += "Mean : " + string.Format("{0:0.000}", dp.YValues[0]) + "\r\n";
                        }
                        if (dp.YValues.Length == 2)
                        {
                            val += "Max : " + string.Format("{0:0.000}", dp.YValues[0]) + "\r\n";
                            val += "Min : " + string.Format("{0:0.000}", dp.YValues[1]) + "\r\n";
                        }

                        _myToolTip.Show(val, c, pos.X, pos.Y + 15);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Each time the RMS or wave event tab is selected, its grid is rebound to a fresh list
        /// filtered from _trend.Event: events with FlucIdx != -1 for RMS, and WaveIdx != -1 for
        /// wave. These are copies, so events added afterwards appear only on the next selection of
        /// the tab. Row positions then differ from _trend.Event positions, which is why the
        /// handlers index _trend.Event by the row's Idx cell.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            #region dataGridViewEventRms

            if (tabControl1.SelectedTab == tabPageEventRms)
            {
                var listRms = _trend.Event.Where(m => m.FlucIdx != -1).ToList();

                dataGridViewEventRms.DataSource = new BindingList<TrendEvent>(listRms);
            }
            #endregion

            #region dataGridViewEventWave

            if (tabControl1.SelectedTab == tabPageEventWave)
            {
                var listWave = _trend.Event.Where(m => m.WaveIdx != -1).ToList();

                dataGridViewEventWave.DataSource = new BindingList<TrendEvent>(listWave);
            }
            #endregion
        }
        #endregion

        #region spread sheet 탭 처리

        #region gridview에서 데이트, 시간 포맷으로 출력
        /// <summary>
        /// Shared CellFormatting handler for the event grids. Only a column whose FormatProvider
        /// implements ICustomFormatter is handled here; InitializeDataGridEvent gives that provider
        /// to the Duration column. The provider's Format method produces the text, and
        /// FormattingApplied stops the grid from formatting the value again. Other columns pass
        /// through unchanged.
        /// </summary>
        private void dataGridViewEvent_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var formatter = e.CellStyle.FormatProvider as ICustomFormatter;
            if (formatter != null)
            {
                e.Value = formatter.Format(e.CellStyle.Format, e.Value, e.CellStyle.FormatProvider);
                e.FormattingApplied = true;
            }
        }
        #endregion

        private void toolStripButtonEventExport_Click(object sender, EventArgs e)
        {
            ExportEventWorkStart();
        }

        #region datagridview에 바인딩
        private void InitializeDataGridSpreadsheet()
        {
            dataGridViewSpreadsheet.DataSource = _trend.Data;

            // 디폴트 폰트 사이즈 변경
            var rowsCellStyle = new DataGridViewCellStyle();
            // Monospaced 8-point Consolas for all rows, which keeps right-aligned numbers lined up
            // in their columns.
            rowsCellStyle.Font = new Font("Consolas", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewSpreadsheet.RowsDefaultCellStyle = rowsCellStyle;

            CultureInfo ci = CultureInfo.CurrentCulture;
            DataGridViewColumn column;
            column = dataGridViewSpreadsheet.Columns["DateTime"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Time;
                // The culture's short date pattern plus a fixed 24-hour time with seconds. For a
                // short date of "M/d/yyyy" the format becomes "M/d/yyyy HH:mm:ss".
                column.DefaultCellStyle.Format = ci.DateTimeFormat.ShortDatePattern + " HH:mm:ss";
            }
            column = dataGridViewSpreadsheet.Columns["Sec"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Seconds;
            }
            column = dataGridViewSpreadsheet.Columns["FreqM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Freq_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["FreqH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Freq_Max;
            }
            column = dataGridViewSpreadsheet.Columns["FreqL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Freq_Min;
            }
            column = dataGridViewSpreadsheet.Columns["VoltageRmsM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Volt_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["VoltageRmsH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Volt_Max;
            }
            column = dataGridViewSpreadsheet.Columns["VoltageRmsL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Volt_Min;
            }
            column = dataGridViewSpreadsheet.Columns["VoltageRmsCycleH"];
            if (column != null)
            {
                // The Cycle columns hold the per-cycle High and Low values that are also plotted
                // on the dip/swell chart.
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet__1_2_Volt_Max;
            }
            column = dataGridViewSpreadsheet.Columns["VoltageRmsCycleL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet__1_2_Volt_Min;
            }
            column = dataGridViewSpreadsheet.Columns["CurrentRmsM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Amps_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["CurrentRmsH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Amps_Max;
            }
            column = dataGridViewSpreadsheet.Columns["CurrentRmsL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Amps_Min;
            }
            column = dataGridViewSpreadsheet.Columns["CurrentRmsCycleH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet__1_2_Amps_Max;
            }
            column = dataGridViewSpreadsheet.Columns["CurrentRmsCycleL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet__1_2_Amps_Min;
            }
            column = dataGridViewSpreadsheet.Columns["WattM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Watt_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["WattH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Watt_Max;
            }
            column = dataGridViewSpreadsheet.Columns["WattL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Watt_Min;
            }
            column = dataGridViewSpreadsheet.Columns["VaM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_VA_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["VaH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_VA_Max;
            }
            column = dataGridViewSpreadsheet.Columns["VaL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_VA_Min;
            }
            column = dataGridViewSpreadsheet.Columns["VarM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_VAR_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["VarH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_VAR_Max;
            }
            column = dataGridViewSpreadsheet.Columns["VarL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_VAR_Min;
            }
            column = dataGridViewSpreadsheet.Columns["PfM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_PF_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["PfH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_PF_Max;
            }
            column = dataGridViewSpreadsheet.Columns["PfL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_PF_Min;
            }
            column = dataGridViewSpreadsheet.Columns["DpfM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_DPF_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["DpfH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_DPF_Max;
            }
            column = dataGridViewSpreadsheet.Columns["DpfL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_DPF_Min;
            }
            column = dataGridViewSpreadsheet.Columns["ThdfM"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_THD_Mean;
            }
            column = dataGridViewSpreadsheet.Columns["ThdfH"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_THD_Max;
            }
            column = dataGridViewSpreadsheet.Columns["ThdfL"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_THD_Min;
            }

            // Runs after the header setup and applies to every column, including ones without a
            // resource header. Each column is sized to its widest cell, ignoring the header text,
            // and right-aligned.
            foreach (DataGridViewColumn c in dataGridViewSpreadsheet.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }
        #endregion

        #region 트랜드 데이터 수신
        /// <summary>
        /// Takes one line of the data reply per call. A non-empty line is either a sample row or a
        /// RANGE line. An empty line ends the stream: it resumes the spreadsheet's drawing and
        /// rebuilds the charts.
        /// </summary>
        public void TrendDataAdd(string valStr)
        {
            if (valStr == "")
            {
                Invoke(new MethodInvoker(() =>
                {
                    dataGridViewSpreadsheet.ResumeDrawing();
                    TrendVaChart();
                }));
                return;
            }

            // Invoke needs a live window handle, so non-empty lines are dropped before the handle
            // exists or after the window is disposed.
            if ((IsHandleCreated == false) || IsDisposed) return;

            Invoke(new MethodInvoker(() =>
            {
                // Called for every line. It pairs with the single ResumeDrawing in the
                // end-of-stream branch above.
                dataGridViewSpreadsheet.SuspendDrawing();
                // The line is parsed against the current _trend.Time. A negative Sec marks a line
                // that is not a sample.
                var row = new TrendSample(_trend.Time, valStr);
                if (row.Sec < 0) // sec 값이 없는 경우
                {
                    // The non-sample line is split on every comma. If its third field is "RANGE"
                    // with the quotes, fields 3 to 5 are the volt, amp and power ranges, parsed
                    // with the invariant culture so a dot is always the decimal separator. Field 6
                    // is the quoted time in yyyy-MM-dd HH:mm:ss. Any other non-sample line is
                    // ignored.
                    string[] words = Regex.Split(valStr, ",");
                    if (words[2] == "\"RANGE\"")
                    {
                        _trend.VoltRange = float.Parse(words[3], CultureInfo.InvariantCulture);
                        _trend.AmpsRange = float.Parse(words[4], CultureInfo.InvariantCulture);
                        _trend.PowRange = float.Parse(words[5], CultureInfo.InvariantCulture);
                        // The new time replaces _trend.Time, which is passed to every TrendSample
                        // parsed afterwards. A RANGE line therefore has to come before the samples
                        // it applies to.
                        _trend.Time = DateTime.ParseExact(words[6].Replace("\"", ""), 
                            "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    return;
                }
                // Only rows with Sec >= 0 reach the list that the spreadsheet and TrendVaChart
                // read.
                _trend.Data.Add(row);
            } ));
        }
        #endregion

        private void toolStripButtonDataExport_Click(object sender, EventArgs e)
        {
            ExportDataWorkStart();
        }

        /// <summary>
        /// Guards against an empty sample list, suggests a file name from the first sample's time
        /// (yyMMdd_HHmmss), removes any existing file at the chosen path, then runs the worker
        /// under WaitWindow.
        /// </summary>
        private void ExportDataWorkStart()
        {
            if (_trend.Data.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            var saveFileDialog = new SaveFileDialog();

            // Index 0 is safe here because the count check above returned on an empty list.
            var item = _trend.Data[0];
            saveFileDialog.FileName = @"Trend_Data_" + item.DateTime.ToString("yyMMdd_HHmmss") + @".xls";
            saveFileDialog.Filter = @"Excel files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _savePath = saveFileDialog.FileName;
                try
                {
                    // File.Delete does not throw when the file does not exist, so only real
                    // failures reach the catches. Deleting first means the worker's CREATE TABLE
                    // starts from a new workbook rather than one that may already hold a sheet
                    // with that name.
                    File.Delete(_savePath);
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (DirectoryNotFoundException)
                {
                    // DirectoryNotFoundException derives from IOException, so this catch must stay
                    // above the IOException catch to show the path message.
                    MessageBox.Show(Properties.Resources.The_path_is_incorrect_);
                    return;
                }
                catch (IOException)
                {
                    // A locked file raises IOException. The export stops and the user is told the
                    // file is in use.
                    MessageBox.Show(Properties.Resources.The_file_is_in_use_);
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

                // Passes the worker to WaitWindow.Show, which supplies the sender and the
                // WaitWindowEventArgs it reads.
                Invoke(new MethodInvoker(() => WaitWindow.Show(ExportDataWorkerMethod)));
            }
        }

        /// <summary>
        /// Writes every sample as one row of a TrendData sheet. The progress bar is reset to 0,
        /// then set after each inserted row. Progress updates go through Invoke. Any failure ends
        /// the loop and is reported.
        /// </summary>
        private void ExportDataWorkerMethod(object sender, WaitWindowEventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                var waitWindow = sender as WaitWindowGui;
                if (waitWindow != null)
                    waitWindow.SetProgress(0, 100);
            }));

            try
            {
                // Jet 4.0 with Excel 8.0 opens the workbook. The data source is _savePath without
                // its last four characters, so "Trend_Data_A.xls" becomes "Trend_Data_A". This
                // requires a path that ends in a four-character extension such as ".xls".
                var excelCon = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _savePath.Remove(_savePath.Length - 4, 4) + @";Extended Properties=Excel 8.0");
                excelCon.Open();
                // Defines the sheet with 33 columns: Seconds, the DataTime text, then 31 float
                // columns. OleDb parameters are positional, so the column order here must match
                // the order of the AddWithValue calls below, whatever names those calls use.
                new OleDbCommand(@"CREATE TABLE TrendData(" +
                    @"Seconds INT, " +
                    @"DataTime CHAR(25), " +
                    @"FreqM Float," +
                    @"FreqH Float," +
                    @"FreqL Float," +
                    @"VoltageRmsM  Float," +
                    @"VoltageRmsH  Float," +
                    @"VoltageRmsL  Float," +
                    @"VoltageRmsCycleH Float," +
                    @"VoltageRmsCycleL Float," +
                    @"CurrentRmsM  Float," +
                    @"CurrentRmsH  Float," +
                    @"CurrentRmsL  Float," +
                    @"CurrentRmsCycleH Float," +
                    @"CurrentRmsCycleL Float," +
                    @"WattM Float," +
                    @"WattH Float," +
                    @"WattL Float," +
                    @"VaM Float," +
                    @"VaH Float," +
                    @"VaL Float," +
                    @"VarM Float," +
                    @"VarH Float," +
                    @"VarL Float," +
                    @"PFM Float," +
                    @"PFH Float," +
                    @"PFL Float," +
                    @"DPFM Float," +
                    @"DPFH Float," +
                    @"DPFL Float," +
                    @"THDM Float," +
                    @"THDH Float," +
                    @"THDL Float" +
                    @");",
                    excelCon).ExecuteNonQuery();

                int count = 0;
                foreach (var data in _trend.Data)
                {
                    // 33 placeholders, matching the 33 columns created above. A new command is
                    // built for each row.
                    var command = new OleDbCommand(@"INSERT INTO TrendData VALUES(" +
                        @"?,?,?,?,?,?,?,?,?,?," +
                        @"?,?,?,?,?,?,?,?,?,?," +
                        @"?,?,?,?,?,?,?,?,?,?," +
                        @"?,?,?)", excelCon);
                    command.Parameters.AddWithValue("@Seconds", data.Sec);
                    // The time is written as yyyy-MM-dd HH:mm:ss text into the CHAR(25) column,
                    // independent of the current culture.
                    command.Parameters.AddWithValue("@DataTime", string.Format("{0:yyyy-MM-dd HH:mm:ss}", data.DateTime));
                    command.Parameters.AddWithValue("@FreqM", data.FreqM);
                    command.Parameters.AddWithValue("@FreqH", data.FreqH);
                    command.Parameters.AddWithValue("@FreqL", data.FreqL);
                    command.Parameters.AddWithValue("@VoltageRmsM", data.VoltageRmsM);
                    command.Parameters.AddWithValue("@VoltageRmsH", data.VoltageRmsH);
                    command.Parameters.AddWithValue("@VoltageRmsL", data.VoltageRmsL);
                    command.Parameters.AddWithValue("@VoltageRmsCycleH", data.VoltageRmsCycleH);
                    command.Parameters.AddWithValue("@VoltageRmsCycleL", data.VoltageRmsCycleL);
                    command.Parameters.AddWithValue("@CurrentRmsM", data.CurrentRmsM);
                    command.Parameters.AddWithValue("@CurrentRmsH", data.CurrentRmsH);
                    command.Parameters.AddWithValue("@CurrentRmsL", data.CurrentRmsL);
                    command.Parameters.AddWithValue("@CurrentRmsCycleH", data.CurrentRmsCycleH);
                    command.Parameters.AddWithValue("@CurrentRmsCycleL", data.CurrentRmsCycleL);
                    command.Parameters.AddWithValue("@WattM", data.WattM);
                    command.Parameters.AddWithValue("@WattH", data.WattH);
                    command.Parameters.AddWithValue("@WattL", data.WattL);
                    command.Parameters.AddWithValue("@VaM", data.VaM);
                    command.Parameters.AddWithValue("@VaH", data.VaH);
                    command.Parameters.AddWithValue("@VaL", data.VaL);
                    command.Parameters.AddWithValue("@VarM", data.VarM);
                    command.Parameters.AddWithValue("@VarH", data.VarH);
                    command.Parameters.AddWithValue("@VarL", data.VarL);
                    command.Parameters.AddWithValue("@PFM", data.PfM);
                    command.Parameters.AddWithValue("@PFH", data.PfH);
                    command.Parameters.AddWithValue("@PFL", data.PfL);
                    command.Parameters.AddWithValue("@DPFM", data.DpfM);
                    command.Parameters.AddWithValue("@DPFH", data.DpfH);
                    command.Parameters.AddWithValue("@DPFL", data.DpfL);
                    // The sample's Thdf values fill the THD columns, in mean, high, low order like
                    // every other triple.
                    command.Parameters.AddWithValue("@THDM", data.ThdfM);
                    command.Parameters.AddWithValue("@THDH", data.ThdfH);
                    command.Parameters.AddWithValue("@THDL", data.ThdfL);
                    command.ExecuteNonQuery();

                    // Copies count so the closure sees this row's index. Progress is rowIndex ×
                    // 100 / Count in integer math: with 200 rows, index 50 reports 25 and the last
                    // row (199) reports 99. Count is non-zero because the start method checked it.
                    var rowIndex = count;
                    Invoke(new MethodInvoker(() =>
                    {
                        var waitWindow = sender as WaitWindowGui;
                        if (waitWindow != null)
                            waitWindow.SetProgress((rowIndex * 100) / _trend.Data.Count, 100);
                    }));
                    count++;
                }

                excelCon.Close();
            }
            catch (Exception ex)
            {
                // Any failure is written to the console and shown to the user. Rows inserted before
                // the failure stay in the file.
                Console.WriteLine(ex);
                Invoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
            }

            // The wait window's result is the first argument as text, or a fixed string when no
            // arguments were given.
            if (e.Arguments.Count > 0)
            {
                e.Result = e.Arguments[0].ToString();
            }
            else
            {
                e.Result = @"Hello World";
            }
        }
        #endregion

        #region event 탭 처리

        #region datagridview에 바인딩
        /// <summary>
        /// Configures one event grid bound to the shared _trend.Event list. The loop sets right
        /// alignment and auto size for all columns first, and the later per-column settings
        /// override it, so EventType and EventInOut end up left-aligned.
        /// </summary>
        private void InitializeDataGridEvent(DataGridView v)
        {
            v.DataSource = _trend.Event;

            // 디폴트 폰트 사이즈 변경
            var rowsCellStyle = new DataGridViewCellStyle();
            rowsCellStyle.Font = new Font("Consolas", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            v.RowsDefaultCellStyle = rowsCellStyle;

            foreach (DataGridViewColumn c in v.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            CultureInfo ci = CultureInfo.CurrentCulture;
            DataGridViewColumn column;
            column = v.Columns["Time"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Time;
                // Time is shown to the millisecond after the culture's short date, with a colon
                // before the milliseconds, matching the event export text.
                column.DefaultCellStyle.Format = ci.DateTimeFormat.ShortDatePattern + " HH:mm:ss:fff";
            }
            column = v.Columns["Duration"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridEvent_Duration;
                // TimeSpanFormatter is applied through dataGridViewEvent_CellFormatting, which
                // hands it the "hh:mm:ss:fff" format string.
                column.DefaultCellStyle.FormatProvider = new TimeSpanFormatter();
                column.DefaultCellStyle.Format = "hh:mm:ss:fff";
            }
            column = v.Columns["EventType"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridEvent_Type;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
            }
            column = v.Columns["EventInOut"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridEvent_In_Out;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
            }
            column = v.Columns["Idx"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridEvent__;
            }
            // FlucIdx and WaveIdx are hidden rather than removed, because the download buttons
            // read their cell values from the selected row.
            column = v.Columns["FlucIdx"];
            if (column != null)
            {
                column.Visible = false;
            }
            column = v.Columns["WaveIdx"];
            if (column != null)
            {
                column.Visible = false;
            }
        }
        #endregion

        #region 이벤트 데이터 수신
        /// <summary>
        /// Takes one line of the event-list reply per call, with the same end-of-stream and handle
        /// checks as TrendDataAdd. An empty line resumes dataGridViewEvent drawing and also
        /// rebuilds the charts.
        /// </summary>
        public void TrendEventAdd(string valStr)
        {
            if (valStr == "")
            {
                Invoke(new MethodInvoker(() =>
                {
                    dataGridViewEvent.ResumeDrawing();
                    TrendVaChart();
                }));
                return;
            }

            if ((IsHandleCreated == false) || IsDisposed) return;

            Invoke(new MethodInvoker(() =>
            {
                dataGridViewEvent.SuspendDrawing();

                var row = new TrendEvent(valStr);
                // Lines that parse to a negative Idx are dropped. Kept events are appended in
                // arrival order, and later lookups use each event's Idx as its position in
                // _trend.Event.
                if (row.Idx >= 0)
                {
                    _trend.Event.Add(row);
                }
            }));
        }
        #endregion

        #endregion

        #region event 탭 엑셀로 내보내기 처리
        /// <summary>
        /// Same flow as ExportDataWorkStart, but the worker writes the event list. The guard and
        /// the suggested file name both use the sample list, so an event export needs at least one
        /// sample.
        /// </summary>
        private void ExportEventWorkStart()
        {
            if (_trend.Data.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            var saveFileDialog = new SaveFileDialog();

            var item = _trend.Data[0];
            saveFileDialog.FileName = @"Trend_Event_" + item.DateTime.ToString("yyMMdd_HHmmss") + @".xls";
            saveFileDialog.Filter = @"Excel files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _savePath = saveFileDialog.FileName;
                try
                {
                    // Removes an existing file so the TrendEvent sheet is created in a new
                    // workbook. Failures are handled exactly as in the data export.
                    File.Delete(_savePath);
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (DirectoryNotFoundException)
                {
                    MessageBox.Show(Properties.Resources.The_path_is_incorrect_);
                    return;
                }
                catch (IOException)
                {
                    MessageBox.Show(Properties.Resources.The_file_is_in_use_);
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

                Invoke(new MethodInvoker(() => WaitWindow.Show(ExportEventWorkerMethod)));
            }
        }

        /// <summary>
        /// Writes every event as one row of a TrendEvent sheet, with 8 positional parameters in
        /// column order. When the event list is empty the loop never runs, so the progress division
        /// is never reached.
        /// </summary>
        private void ExportEventWorkerMethod(object sender, WaitWindowEventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                var waitWindow = sender as WaitWindowGui;
                if (waitWindow != null)
                    waitWindow.SetProgress(0, 100);
            }));

            try
            {
                var excelCon = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _savePath.Remove(_savePath.Length - 4, 4) + @";Extended Properties=Excel 8.0");
                excelCon.Open();
                new OleDbCommand(@"CREATE TABLE TrendEvent(" +
                    @"Idx INT, " +
                    @"DataTime CHAR(25), " +
                    @"EventType CHAR(25), " +
                    @"InOut CHAR(25), " +
                    @"Duration CHAR(25), " +
                    @"RMS Float, " +
                    @"RMS_DATA CHAR(25), " +
                    @"WAVE_DATA CHAR(25)" +
                    @");",
                    excelCon).ExecuteNonQuery();

                // One formatter instance is reused for every row's Duration, giving the same
                // hh:mm:ss:fff text as the grid column.
                var timeSpanFormatter = new TimeSpanFormatter();

                int count = 0;
                foreach (var data in _trend.Event)
                {
                    var command = new OleDbCommand(@"INSERT INTO TrendEvent VALUES(?,?,?,?,?,?,?,?)", excelCon);
                    command.Parameters.AddWithValue("@Idx", data.Idx);
                    command.Parameters.AddWithValue("@DataTime", string.Format("{0:yyyy-MM-dd HH:mm:ss:fff}", data.Time));
                    // Event type and in/out are written as their string form into CHAR(25)
                    // columns.
                    command.Parameters.AddWithValue("@EventType", Convert.ToString(data.EventType));
                    command.Parameters.AddWithValue("@InOut", Convert.ToString(data.EventInOut));
                    command.Parameters.AddWithValue("@Duration", timeSpanFormatter.Format("hh:mm:ss:fff", data.Duration, null));
                    command.Parameters.AddWithValue("@RMS", data.Value);
                    // -1 means the event has no RMS or wave record and is written as NONE.
                    // Otherwise the index number is written as text.
                    command.Parameters.AddWithValue("@RMS_DATA", data.FlucIdx == -1 ? @"NONE" : data.FlucIdx.ToString());
                    command.Parameters.AddWithValue("@WAVE_DATA", data.WaveIdx == -1 ? @"NONE" : data.WaveIdx.ToString());
                    command.ExecuteNonQuery();

                    var rowIndex = count;
                    Invoke(new MethodInvoker(() =>
                    {
                        var waitWindow = sender as WaitWindowGui;
                        if (waitWindow != null)
                            waitWindow.SetProgress((rowIndex * 100) / _trend.Event.Count, 100);
                    }));
                    count++;
                }

                excelCon.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Invoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
            }

            if (e.Arguments.Count > 0)
            {
                e.Result = e.Arguments[0].ToString();
            }
            else
            {
                e.Result = @"Hello World";
            }
        }
        #endregion

        #region eventwave 탭 처리

        #region datagridview에 바인딩
        /// <summary>
        /// Styles the per-event wave sample grid. It is called after every DataSource assignment to
        /// that grid, so headers and styles are applied to its current columns.
        /// </summary>
        private void InitializeDataGridEventWave(DataGridView v)
        {
            // 디폴트 폰트 사이즈 변경
            var rowsCellStyle = new DataGridViewCellStyle();
            rowsCellStyle.Font = new Font("Consolas", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            v.RowsDefaultCellStyle = rowsCellStyle;

            foreach (DataGridViewColumn c in v.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            DataGridViewColumn column;
            column = v.Columns["Idx"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridEvent__;
            }
            column = v.Columns["Val"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridEventWave_Value;
            }
        }
        #endregion

        #region 이벤트 파형 다운로드
        /// <summary>
        /// Requests the waveform of the selected event. The selected row's Idx becomes reqEventNum,
        /// and that event's Wave list is cleared so the reply does not append to an earlier
        /// download. The query carries the quoted path and the event's WaveIdx. Nothing happens
        /// when no row is selected.
        /// </summary>
        private void tSBDownloadWave_Click(object sender, EventArgs e)
        {
            if (dataGridViewEventWave.SelectedRows.Count > 0)
            {
                // The cast needs the Idx cell to hold a boxed int. Idx is used directly as a
                // position in _trend.Event.
                reqEventNum = (int)dataGridViewEventWave.SelectedRows[0].Cells["Idx"].Value;

                _trend.Event[reqEventNum].Wave.Clear();
                Program.main.TxQue.Add(new Packet 
                { 
                    Str = @"MEMory:TREnd:EVENt:WAVE? """ + _trend.Path + @""","
                            + dataGridViewEventWave.SelectedRows[0].Cells["WaveIdx"].Value + "\r\n",
                    Tag = this
                });
            }
        }

        /// <summary>
        /// Runs on the UI thread when the wave stream ends. It binds the chart with Idx as X and
        /// Val as Y, resumes the sample grid's drawing, sets the Y label format from VoltRange, and
        /// rebinds and restyles the sample grid.
        /// </summary>
        private void TrendEventWaveDataDownloadFinish()
        {
            chartEventWave.Series["SeriesWave"].Points.DataBind(_trend.Event[reqEventNum].Wave, "Idx", "Val", "");
            dataGridViewEventWaveData.ResumeDrawing();

            // VoltRange below 10 gives three decimals, below 100 two, and anything else one
            // decimal.
            if (_trend.VoltRange < 10)
            {
                chartEventWave.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}V";
            }
            else if (_trend.VoltRange < 100)
            {
                chartEventWave.ChartAreas[0].AxisY.LabelStyle.Format = "{0:00.00}V";
            }
            else if (_trend.VoltRange < 1000)
            {
                chartEventWave.ChartAreas[0].AxisY.LabelStyle.Format = "{0:000.0}V";
            }
            else
            {
                chartEventWave.ChartAreas[0].AxisY.LabelStyle.Format = "{0:000.0}V";
            }

            dataGridViewEventWaveData.DataSource = _trend.Event[reqEventNum].Wave;
            InitializeDataGridEventWave(dataGridViewEventWaveData);
        }

        /// <summary>
        /// Takes one line of the wave reply per call. An empty line finishes the download. A CNT
        /// line sets the wait window's maximum from field 3 and resets its value. Other lines carry
        /// the sample index in field 1 and the value in field 2.
        /// </summary>
        public void TrendEventWaveDataAdd(string valStr)
        {
            if (valStr == "")
            {
                Invoke(new MethodInvoker(TrendEventWaveDataDownloadFinish));
                return;
            }

            if ((IsHandleCreated == false) || IsDisposed) return;

            Invoke(new MethodInvoker(() =>
            {
                dataGridViewEventWaveData.SuspendDrawing();

                string[] words = Regex.Split(valStr, ",");
                // A CNT line only sets up progress and adds no sample.
                if (words[2] == "\"CNT\"")
                {
                    Program.main.WaitWindowProgressMax = int.Parse(words[3], CultureInfo.InvariantCulture);
                    Program.main.WaitWindowProgressVal = 0;
                    return;
                }

                // A line whose fields fail to parse is skipped silently, and the download
                // continues with the next line.
                try
                {
                    var idx = int.Parse(words[1], CultureInfo.InvariantCulture);
                    // Negative indices are skipped.
                    if (idx < 0) return;

                    var val = float.Parse(words[2], CultureInfo.InvariantCulture);

                    var row = new TrendEventWave();
                    row.Idx = idx;
                    row.Val = val;
                    _trend.Event[reqEventNum].Wave.Add(row);
                    // Progress follows the sample index. With a CNT of 2048, index 1024 puts the
                    // bar halfway.
                    Program.main.WaitWindowProgressVal = idx;
                }
                catch (Exception)
                {
                }
            }));
        }

        /// <summary>
        /// Shows whatever wave data the selected event already holds, without sending a request; an
        /// event not yet downloaded shows an empty list. reqEventNum is not changed here, so a
        /// download in progress keeps filling the event it was started for.
        /// </summary>
        private void dataGridViewEventWave_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewEventWave.SelectedRows.Count > 0)
            {
                var currentIndex = (int)dataGridViewEventWave.SelectedRows[0].Cells["Idx"].Value;
                chartEventWave.Series["SeriesWave"].Points.DataBind(_trend.Event[currentIndex].Wave, "Idx", "Val", "");
                dataGridViewEventWaveData.DataSource = _trend.Event[currentIndex].Wave;
                InitializeDataGridEventWave(dataGridViewEventWaveData);
            }
        }
        #endregion

        #endregion

        #region eventwave 탭 엑셀로 내보내기 처리
        private void toolStripButtonExportEventWave_Click(object sender, EventArgs e)
        {
            ExportEventWaveWorkStart();
        }

        /// <summary>
        /// Needs at least one sample, a selected event, and a non-empty Wave list for that event.
        /// The suggested file name uses the event's Time cell to the millisecond.
        /// </summary>
        private void ExportEventWaveWorkStart()
        {
            if (_trend.Data.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            if (dataGridViewEventWave.SelectedRows.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            var idx = (int)dataGridViewEventWave.SelectedRows[0].Cells["Idx"].Value;
            // The cast needs the Time cell to hold a DateTime.
            var time = (DateTime)dataGridViewEventWave.SelectedRows[0].Cells["Time"].Value;
            if (_trend.Event[idx].Wave.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = @"Trend_Event_WAVE_" + time.ToString("yyMMdd_HHmmss_fff") + @".xls";
            saveFileDialog.Filter = @"Excel files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _savePath = saveFileDialog.FileName;
                try
                {
                    File.Delete(_savePath);
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (DirectoryNotFoundException)
                {
                    MessageBox.Show(Properties.Resources.The_path_is_incorrect_);
                    return;
                }
                catch (IOException)
                {
                    MessageBox.Show(Properties.Resources.The_file_is_in_use_);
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

                Invoke(new MethodInvoker(() => WaitWindow.Show(ExportEventWaveWorkerMethod)));
            }
        }

        /// <summary>
        /// Writes the selected event's wave to a WAVE sheet with Idx and Voltage columns. The event
        /// is read again from the grid's current selection here, and that list's count is the
        /// divisor for progress.
        /// </summary>
        private void ExportEventWaveWorkerMethod(object sender, WaitWindowEventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                var waitWindow = sender as WaitWindowGui;
                if (waitWindow != null)
                    waitWindow.SetProgress(0, 100);
            }));

            try
            {
                var excelCon = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _savePath.Remove(_savePath.Length - 4, 4) + @";Extended Properties=Excel 8.0");
                excelCon.Open();
                new OleDbCommand(@"CREATE TABLE WAVE(" +
                    @"Idx INT, " +
                    @"Voltage Float" +
                    @");",
                    excelCon).ExecuteNonQuery();

                // The selection read at this point decides which event is written.
                int idx = (int)dataGridViewEventWave.SelectedRows[0].Cells["Idx"].Value;
                int count = 0;
                foreach (var data in _trend.Event[idx].Wave)
                {
                    var command = new OleDbCommand(@"INSERT INTO WAVE VALUES(?,?)", excelCon);
                    command.Parameters.AddWithValue("@Idx", data.Idx);
                    command.Parameters.AddWithValue("@Voltage", data.Val);
                    command.ExecuteNonQuery();

                    var rowIndex = count;
                    Invoke(new MethodInvoker(() =>
                    {
                        var waitWindow = sender as WaitWindowGui;
                        if (waitWindow != null)
                            waitWindow.SetProgress((rowIndex * 100) / _trend.Event[idx].Wave.Count, 100);
                    }));
                    count++;
                }

                excelCon.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Invoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
            }

            if (e.Arguments.Count > 0)
            {
                e.Result = e.Arguments[0].ToString();
            }
            else
            {
                e.Result = @"Hello World";
            }
        }
        #endregion

        #region eventRms 탭 처리

        #region datagridview에 바인딩
        /// <summary>
        /// Styles the per-event RMS grid: Time to the millisecond after the culture's short date,
        /// plus the value header. It is called after every DataSource assignment to that grid.
        /// </summary>
        private void InitializeDataGridEventRms(DataGridView v)
        {
            // 디폴트 폰트 사이즈 변경
            var rowsCellStyle = new DataGridViewCellStyle();
            rowsCellStyle.Font = new Font("Consolas", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            v.RowsDefaultCellStyle = rowsCellStyle;

            foreach (DataGridViewColumn c in v.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            var ci = CultureInfo.CurrentCulture;
            DataGridViewColumn column;
            column = v.Columns["Time"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridSpreadsheet_Time;
                column.DefaultCellStyle.Format = ci.DateTimeFormat.ShortDatePattern + " HH:mm:ss:fff";
            }
            column = v.Columns["Val"];
            if (column != null)
            {
                column.HeaderText = Properties.Resources.TrendDock_InitializeDataGridEventWave_Value;
            }
        }
        #endregion

        #region 이벤트 RMS 다운로드
        /// <summary>
        /// Same as the wave download, but it clears the selected event's Rms list and sends the RMS
        /// query with the event's FlucIdx.
        /// </summary>
        private void tSBDownloadRms_Click(object sender, EventArgs e)
        {
            if (dataGridViewEventRms.SelectedRows.Count > 0)
            {
                reqEventNum = (int)dataGridViewEventRms.SelectedRows[0].Cells["Idx"].Value;

                _trend.Event[reqEventNum].Rms.Clear();
                Program.main.TxQue.Add(new Packet
                {
                    Str = @"MEMory:TREnd:EVENt:RMS? """ + _trend.Path + @""","
                            + dataGridViewEventRms.SelectedRows[0].Cells["FlucIdx"].Value + "\r\n",
                    Tag = this
                });
            }
        }

        /// <summary>
        /// Runs on the UI thread when the RMS stream ends. It binds Time as X and Val as Y, sets a
        /// millisecond time axis and a VoltRange-based Y format, and rebinds and restyles the RMS
        /// data grid.
        /// </summary>
        private void TrendEventRmsDataDownloadFinish()
        {
            dataGridViewEventRmsData.ResumeDrawing();

            chartEventRms.Series["SeriesRms"].Points.DataBind(_trend.Event[reqEventNum].Rms, "Time", "Val", "");
            dataGridViewEventRmsData.DataSource = _trend.Event[reqEventNum].Rms;
            if (_trend.VoltRange < 10)
            {
                chartEventRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}V";
            }
            else if (_trend.VoltRange < 100)
            {
                chartEventRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:00.00}V";
            }
            else if (_trend.VoltRange < 1000)
            {
                chartEventRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:000.0}V";
            }
            else
            {
                chartEventRms.ChartAreas[0].AxisY.LabelStyle.Format = "{0:000.0}V";
            }
            chartEventRms.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss:fff";
            InitializeDataGridEventRms(dataGridViewEventRmsData);
        }

        /// <summary>
        /// Takes one line of the RMS reply per call, with the same empty-line, CNT and handle rules
        /// as TrendEventWaveDataAdd. Data lines carry an index in field 1, a quoted yyyy-MM-dd
        /// HH:mm:ss:fff time in field 2, and the value in field 3.
        /// </summary>
        public void TrendEventRmsDataAdd(string valStr)
        {
            if (valStr == "")
            {
                Invoke(new MethodInvoker(TrendEventRmsDataDownloadFinish));
                return;
            }

            if ((IsHandleCreated == false) || IsDisposed) return;

            Invoke(new MethodInvoker(() =>
            {
                dataGridViewEventRmsData.SuspendDrawing();

                string[] words = Regex.Split(valStr, ",");
                if (words[2] == "\"CNT\"")
                {
                    Program.main.WaitWindowProgressMax = int.Parse(words[3], CultureInfo.InvariantCulture);
                    Program.main.WaitWindowProgressVal = 0;
                    return;
                }

                try
                {
                    var idx = int.Parse(words[1], CultureInfo.InvariantCulture);
                    // The time format has a colon before the milliseconds and must match exactly.
                    // A mismatch throws, and the catch below drops that line.
                    var time = DateTime.ParseExact(words[2].Replace("\"", ""),
                        "yyyy-MM-dd HH:mm:ss:fff", CultureInfo.InvariantCulture);
                    var val = float.Parse(words[3], CultureInfo.InvariantCulture);

                    // Points are stored through the event's own TrendEventRmsDataAdd method rather
                    // than by adding to Rms directly.
                    _trend.Event[reqEventNum].TrendEventRmsDataAdd(time, val);
                    Program.main.WaitWindowProgressVal = idx;
                }
                catch (Exception)
                {
                }
            }));
        }

        /// <summary>
        /// Shows the RMS data already held by the selected event, without sending a request.
        /// reqEventNum is left unchanged.
        /// </summary>
        private void dataGridViewEventRms_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewEventRms.SelectedRows.Count > 0)
            {
                var currentIndex = (int)dataGridViewEventRms.SelectedRows[0].Cells["Idx"].Value;
                chartEventRms.Series["SeriesRms"].Points.DataBind(_trend.Event[currentIndex].Rms, "Time", "Val", "");
                dataGridViewEventRmsData.DataSource = _trend.Event[currentIndex].Rms;
                InitializeDataGridEventRms(dataGridViewEventRmsData);
            }
        }
        #endregion
        #endregion

        #region eventRms 탭 엑셀로 내보내기 처리
        private void toolStripButtonExportEventRms_Click(object sender, EventArgs e)
        {
            ExportEventRmsWorkStart();
        }

        /// <summary>
        /// Needs at least one sample, a selected event, and a non-empty Rms list for that event.
        /// The suggested file name uses the event's Time to the millisecond.
        /// </summary>
        private void ExportEventRmsWorkStart()
        {
            if (_trend.Data.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            if (dataGridViewEventRms.SelectedRows.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            var idx = (int)dataGridViewEventRms.SelectedRows[0].Cells["Idx"].Value;
            var time = (DateTime)dataGridViewEventRms.SelectedRows[0].Cells["Time"].Value;
            if (_trend.Event[idx].Rms.Count == 0)
            {
                MessageBox.Show(Properties.Resources.There_is_no_data_);
                return;
            }

            var saveFileDialog = new SaveFileDialog();

            saveFileDialog.FileName = @"Trend_Event_RMS_" + time.ToString("yyMMdd_HHmmss_fff") + @".xls";
            saveFileDialog.Filter = @"Excel files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _savePath = saveFileDialog.FileName;
                try
                {
                    File.Delete(_savePath);
                }
                catch (ArgumentNullException)
                {
                    return;
                }
                catch (DirectoryNotFoundException)
                {
                    MessageBox.Show(Properties.Resources.The_path_is_incorrect_);
                    return;
                }
                catch (IOException)
                {
                    MessageBox.Show(Properties.Resources.The_file_is_in_use_);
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

                Invoke(new MethodInvoker(() => WaitWindow.Show(ExportEventRmsWorkerMethod)));
            }
        }

        /// <summary>
        /// Writes the selected event's RMS points to an RMS sheet: the time as yyyy-MM-dd
        /// HH:mm:ss:fff text and the value as a float. Progress is divided by that event's Rms
        /// count.
        /// </summary>
        private void ExportEventRmsWorkerMethod(object sender, WaitWindowEventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                var waitWindow = sender as WaitWindowGui;
                if (waitWindow != null)
                    waitWindow.SetProgress(0, 100);
            }));

            try
            {
                var excelCon = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _savePath.Remove(_savePath.Length - 4, 4) + @";Extended Properties=Excel 8.0");
                excelCon.Open();
                new OleDbCommand(@"CREATE TABLE RMS(" +
                    @"DataTime CHAR(25), " +
                    @"Voltage Float" +
                    @");",
                    excelCon).ExecuteNonQuery();

                // The event is chosen from the grid's selection at the moment the worker runs.
                var idx = (int)dataGridViewEventRms.SelectedRows[0].Cells["Idx"].Value;
                int count = 0;
                foreach (var data in _trend.Event[idx].Rms)
                {
                    var command = new OleDbCommand(@"INSERT INTO RMS VALUES(?,?)", excelCon);
                    command.Parameters.AddWithValue("@DataTime", string.Format("{0:yyyy-MM-dd HH:mm:ss:fff}", data.Time));
                    command.Parameters.AddWithValue("@Voltage", data.Val);
                    command.ExecuteNonQuery();

                    var rowIndex = count;
                    Invoke(new MethodInvoker(() =>
                    {
                        var waitWindow = sender as WaitWindowGui;
                        if (waitWindow != null)
                            waitWindow.SetProgress((rowIndex * 100) / _trend.Event[idx].Rms.Count, 100);
                    }));
                    count++;
                }

                excelCon.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Invoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
            }

            if (e.Arguments.Count > 0)
            {
                e.Result = e.Arguments[0].ToString();
            }
            else
            {
                e.Result = @"Hello World";
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPageSpreadsheet;
        private TabPage tabPageVA;
        private TabPage tabPageFreq;
        private TabPage tabPageDipSwell;
        private DataGridView dataGridViewSpreadsheet;
        private TabPage tabPageEvent;
        private TabPage tabPageEventWave;
        private TabPage tabPageEventRms;
        private Chart chartTrend;
        private DataGridView dataGridViewEvent;
        private SplitContainer splitContainer1;
        private DataGridView dataGridViewEventWave;
        private Chart chartEventWave;
        private SplitContainer splitContainer2;
        private DataGridView dataGridViewEventRms;
        private Chart chartEventRms;
        private TabPage tabPagePower;
        /// <summary>
        /// Its page is removed from tabControl1 in the constructor, but the page and chart2 are
        /// still built and disposed with the window.
        /// </summary>
        private TabPage tabPageEnergy;
        private Chart chartCyRms;
        private Chart chartFreq;
        private Chart chart2;
        private Chart chartPow;
        private ToolStrip toolStrip2;
        /// <summary>
        /// Wave tab buttons: toolStripButton1 runs tSBDownloadWave_Click and toolStripButton2 runs
        /// the wave export.
        /// </summary>
        private ToolStripButton toolStripButton1;
        private ToolStrip toolStrip1;
        /// <summary>
        /// RMS tab buttons: toolStripButtonDownload runs tSBDownloadRms_Click and toolStripButton3
        /// runs the RMS export.
        /// </summary>
        private ToolStripButton toolStripButtonDownload;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButtonDataExport;
        private ToolStrip toolStrip4;
        private ToolStripButton toolStripButtonEventExport;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private SplitContainer splitContainer3;
        private DataGridView dataGridViewEventWaveData;
        private SplitContainer splitContainer4;
        private DataGridView dataGridViewEventRmsData;

        /// <summary>
        /// Disposes designer components and the tooltip before the base dock.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed first. The tooltip is not added to components, so
            // it needs its own Dispose call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                _myToolTip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and chart. Resource values supply layout and text. The series names
        /// set here are the keys that TrendVaChart and the download methods look up, so they must
        /// match. Chart areas are added voltage first and current second, which TrendVaChart
        /// indexes as 0 and 1. Range series are given two Y values per point. This method also
        /// wires each chart's MouseMove handler, the grids' CellFormatting and SelectionChanged
        /// handlers, tabControl1.Selected and the toolbar buttons.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TrendDock));
            var chartAreaWave = new ChartArea();
            var seriesWave = new Series();
            var chartAreaRms = new ChartArea();
            var seriesRms = new Series();
            var chartAreaTrendVolt = new ChartArea();
            var chartAreaTrendAmp = new ChartArea();
            var seriesVoltMinMax = new Series();
            var seriesVolt = new Series();
            var seriesAmpMinMax = new Series();
            var seriesAmp = new Series();
            var chartAreaCyRmsVolt = new ChartArea();
            var chartAreaCyRmsAmp = new ChartArea();
            var seriesVoltCyRms = new Series();
            var seriesAmpCyRms = new Series();
            var chartAreaFreq = new ChartArea();
            var seriesFreqMinMax = new Series();
            var seriesFreq = new Series();
            var chartAreaPow = new ChartArea();
            var seriesVaMinMax = new Series();
            var seriesVa = new Series();
            var seriesVarMinMax = new Series();
            var seriesVar = new Series();
            var seriesWattMinMax = new Series();
            var seriesWatt = new Series();
            var chartAreaEnergy = new ChartArea();
            var seriesEnergyWatt = new Series();
            var seriesEnergyVar = new Series();
            var gridColor = Color.FromArgb(134, 134, 134);
            splitContainer1 = new SplitContainer();
            splitContainer3 = new SplitContainer();
            dataGridViewEventWave = new DataGridView();
            dataGridViewEventWaveData = new DataGridView();
            chartEventWave = new Chart();
            splitContainer2 = new SplitContainer();
            splitContainer4 = new SplitContainer();
            dataGridViewEventRms = new DataGridView();
            dataGridViewEventRmsData = new DataGridView();
            chartEventRms = new Chart();
            tabControl1 = new TabControl();
            tabPageSpreadsheet = new TabPage();
            dataGridViewSpreadsheet = new DataGridView();
            toolStrip3 = new ToolStrip();
            toolStripButtonDataExport = new ToolStripButton();
            tabPageVA = new TabPage();
            chartTrend = new Chart();
            tabPageDipSwell = new TabPage();
            chartCyRms = new Chart();
            tabPageFreq = new TabPage();
            chartFreq = new Chart();
            tabPagePower = new TabPage();
            chartPow = new Chart();
            tabPageEnergy = new TabPage();
            chart2 = new Chart();
            tabPageEvent = new TabPage();
            dataGridViewEvent = new DataGridView();
            toolStrip4 = new ToolStrip();
            toolStripButtonEventExport = new ToolStripButton();
            tabPageEventWave = new TabPage();
            toolStrip2 = new ToolStrip();
            toolStripButton1 = new ToolStripButton();
            toolStripButton2 = new ToolStripButton();
            tabPageEventRms = new TabPage();
            toolStrip1 = new ToolStrip();
            toolStripButtonDownload = new ToolStripButton();
            toolStripButton3 = new ToolStripButton();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((ISupportInitialize)dataGridViewEventWave).BeginInit();
            ((ISupportInitialize)dataGridViewEventWaveData).BeginInit();
            ((ISupportInitialize)chartEventWave).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            ((ISupportInitialize)dataGridViewEventRms).BeginInit();
            ((ISupportInitialize)dataGridViewEventRmsData).BeginInit();
            ((ISupportInitialize)chartEventRms).BeginInit();
            tabControl1.SuspendLayout();
            tabPageSpreadsheet.SuspendLayout();
            ((ISupportInitialize)dataGridViewSpreadsheet).BeginInit();
            toolStrip3.SuspendLayout();
            tabPageVA.SuspendLayout();
            ((ISupportInitialize)chartTrend).BeginInit();
            tabPageDipSwell.SuspendLayout();
            ((ISupportInitialize)chartCyRms).BeginInit();
            tabPageFreq.SuspendLayout();
            ((ISupportInitialize)chartFreq).BeginInit();
            tabPagePower.SuspendLayout();
            ((ISupportInitialize)chartPow).BeginInit();
            tabPageEnergy.SuspendLayout();
            ((ISupportInitialize)chart2).BeginInit();
            tabPageEvent.SuspendLayout();
            ((ISupportInitialize)dataGridViewEvent).BeginInit();
            toolStrip4.SuspendLayout();
            tabPageEventWave.SuspendLayout();
            toolStrip2.SuspendLayout();
            tabPageEventRms.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            resources.ApplyResources(splitContainer1.Panel1, "splitContainer1.Panel1");
            splitContainer1.Panel1.Controls.Add(splitContainer3);
            resources.ApplyResources(splitContainer1.Panel2, "splitContainer1.Panel2");
            splitContainer1.Panel2.Controls.Add(chartEventWave);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(splitContainer3, "splitContainer3");
            splitContainer3.Name = "splitContainer3";
            resources.ApplyResources(splitContainer3.Panel1, "splitContainer3.Panel1");
            splitContainer3.Panel1.Controls.Add(dataGridViewEventWave);
            resources.ApplyResources(splitContainer3.Panel2, "splitContainer3.Panel2");
            splitContainer3.Panel2.Controls.Add(dataGridViewEventWaveData);
            // 
            // dataGridViewEventWave
            // 
            resources.ApplyResources(dataGridViewEventWave, "dataGridViewEventWave");
            dataGridViewEventWave.AllowUserToAddRows = false;
            dataGridViewEventWave.AllowUserToDeleteRows = false;
            dataGridViewEventWave.MultiSelect = false;
            dataGridViewEventWave.Name = "dataGridViewEventWave";
            dataGridViewEventWave.ReadOnly = true;
            dataGridViewEventWave.RowTemplate.Height = 23;
            dataGridViewEventWave.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewEventWave.CellFormatting += dataGridViewEvent_CellFormatting;
            dataGridViewEventWave.SelectionChanged += dataGridViewEventWave_SelectionChanged;
            // 
            // dataGridViewEventWaveData
            // 
            resources.ApplyResources(dataGridViewEventWaveData, "dataGridViewEventWaveData");
            dataGridViewEventWaveData.AllowUserToAddRows = false;
            dataGridViewEventWaveData.AllowUserToDeleteRows = false;
            dataGridViewEventWaveData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewEventWaveData.MultiSelect = false;
            dataGridViewEventWaveData.Name = "dataGridViewEventWaveData";
            dataGridViewEventWaveData.ReadOnly = true;
            dataGridViewEventWaveData.RowTemplate.Height = 23;
            dataGridViewEventWaveData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // chartEventWave
            // 
            resources.ApplyResources(chartEventWave, "chartEventWave");
            chartEventWave.BorderSkin.BackColor = Color.DimGray;
            chartAreaWave.AxisX.IsMarginVisible = false;
            chartAreaWave.AxisX.LineColor = gridColor;
            chartAreaWave.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaWave.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaWave.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaWave.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaWave.AxisX2.LineColor = gridColor;
            chartAreaWave.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartAreaWave.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaWave.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaWave.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaWave.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaWave.AxisY.LineColor = gridColor;
            chartAreaWave.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaWave.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaWave.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaWave.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaWave.AxisY2.LineColor = gridColor;
            chartAreaWave.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaWave.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaWave.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaWave.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaWave.Name = "ChartAreaWave";
            chartEventWave.ChartAreas.Add(chartAreaWave);
            chartEventWave.Name = "chartEventWave";
            seriesWave.BorderWidth = 2;
            seriesWave.ChartArea = "ChartAreaWave";
            seriesWave.ChartType = SeriesChartType.Line;
            seriesWave.Color = Color.FromArgb(0, 124, 182);
            seriesWave.Name = "SeriesWave";
            seriesWave.XValueType = ChartValueType.Int32;
            seriesWave.YValueType = ChartValueType.Single;
            chartEventWave.Series.Add(seriesWave);
            chartEventWave.MouseMove += chartWave_MouseMove;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.Name = "splitContainer2";
            resources.ApplyResources(splitContainer2.Panel1, "splitContainer2.Panel1");
            splitContainer2.Panel1.Controls.Add(splitContainer4);
            resources.ApplyResources(splitContainer2.Panel2, "splitContainer2.Panel2");
            splitContainer2.Panel2.Controls.Add(chartEventRms);
            // 
            // splitContainer4
            // 
            resources.ApplyResources(splitContainer4, "splitContainer4");
            splitContainer4.Name = "splitContainer4";
            resources.ApplyResources(splitContainer4.Panel1, "splitContainer4.Panel1");
            splitContainer4.Panel1.Controls.Add(dataGridViewEventRms);
            resources.ApplyResources(splitContainer4.Panel2, "splitContainer4.Panel2");
            splitContainer4.Panel2.Controls.Add(dataGridViewEventRmsData);
            // 
            // dataGridViewEventRms
            // 
            resources.ApplyResources(dataGridViewEventRms, "dataGridViewEventRms");
            dataGridViewEventRms.AllowUserToAddRows = false;
            dataGridViewEventRms.AllowUserToDeleteRows = false;
            dataGridViewEventRms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewEventRms.MultiSelect = false;
            dataGridViewEventRms.Name = "dataGridViewEventRms";
            dataGridViewEventRms.ReadOnly = true;
            dataGridViewEventRms.RowTemplate.Height = 23;
            dataGridViewEventRms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewEventRms.CellFormatting += dataGridViewEvent_CellFormatting;
            dataGridViewEventRms.SelectionChanged += dataGridViewEventRms_SelectionChanged;
            // 
            // dataGridViewEventRmsData
            // 
            resources.ApplyResources(dataGridViewEventRmsData, "dataGridViewEventRmsData");
            dataGridViewEventRmsData.AllowUserToAddRows = false;
            dataGridViewEventRmsData.AllowUserToDeleteRows = false;
            dataGridViewEventRmsData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewEventRmsData.MultiSelect = false;
            dataGridViewEventRmsData.Name = "dataGridViewEventRmsData";
            dataGridViewEventRmsData.ReadOnly = true;
            dataGridViewEventRmsData.RowTemplate.Height = 23;
            dataGridViewEventRmsData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // chartEventRms
            // 
            resources.ApplyResources(chartEventRms, "chartEventRms");
            chartEventRms.BorderSkin.BackColor = Color.DimGray;
            chartAreaRms.AxisX.IsMarginVisible = false;
            chartAreaRms.AxisX.LineColor = gridColor;
            chartAreaRms.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaRms.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaRms.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaRms.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaRms.AxisX2.LineColor = gridColor;
            chartAreaRms.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartAreaRms.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaRms.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaRms.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaRms.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaRms.AxisY.LineColor = gridColor;
            chartAreaRms.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaRms.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaRms.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaRms.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaRms.AxisY2.LineColor = gridColor;
            chartAreaRms.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaRms.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaRms.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaRms.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaRms.Name = "ChartAreaRms";
            chartEventRms.ChartAreas.Add(chartAreaRms);
            chartEventRms.Name = "chartEventRms";
            seriesRms.BorderWidth = 2;
            seriesRms.ChartArea = "ChartAreaRms";
            seriesRms.ChartType = SeriesChartType.Line;
            seriesRms.Color = Color.FromArgb(0, 124, 182);
            seriesRms.Name = "SeriesRms";
            seriesRms.XValueType = ChartValueType.DateTime;
            seriesRms.YValueType = ChartValueType.Single;
            chartEventRms.Series.Add(seriesRms);
            chartEventRms.MouseMove += chartRms_MouseMove;
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Controls.Add(tabPageSpreadsheet);
            tabControl1.Controls.Add(tabPageVA);
            tabControl1.Controls.Add(tabPageDipSwell);
            tabControl1.Controls.Add(tabPageFreq);
            tabControl1.Controls.Add(tabPagePower);
            tabControl1.Controls.Add(tabPageEnergy);
            tabControl1.Controls.Add(tabPageEvent);
            tabControl1.Controls.Add(tabPageEventWave);
            tabControl1.Controls.Add(tabPageEventRms);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Selected += tabControl1_Selected;
            // 
            // tabPageSpreadsheet
            // 
            resources.ApplyResources(tabPageSpreadsheet, "tabPageSpreadsheet");
            tabPageSpreadsheet.Controls.Add(dataGridViewSpreadsheet);
            tabPageSpreadsheet.Controls.Add(toolStrip3);
            tabPageSpreadsheet.Name = "tabPageSpreadsheet";
            tabPageSpreadsheet.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSpreadsheet
            // 
            resources.ApplyResources(dataGridViewSpreadsheet, "dataGridViewSpreadsheet");
            dataGridViewSpreadsheet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
            dataGridViewSpreadsheet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewSpreadsheet.Name = "dataGridViewSpreadsheet";
            dataGridViewSpreadsheet.RowTemplate.Height = 23;
            // 
            // toolStrip3
            // 
            resources.ApplyResources(toolStrip3, "toolStrip3");
            toolStrip3.Items.AddRange(new ToolStripItem[] { toolStripButtonDataExport });
            toolStrip3.Name = "toolStrip3";
            // 
            // toolStripButtonDataExport
            // 
            resources.ApplyResources(toolStripButtonDataExport, "toolStripButtonDataExport");
            toolStripButtonDataExport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonDataExport.Name = "toolStripButtonDataExport";
            toolStripButtonDataExport.Click += toolStripButtonDataExport_Click;
            // 
            // tabPageVA
            // 
            resources.ApplyResources(tabPageVA, "tabPageVA");
            tabPageVA.Controls.Add(chartTrend);
            tabPageVA.Name = "tabPageVA";
            tabPageVA.UseVisualStyleBackColor = true;
            // 
            // chartTrend
            // 
            resources.ApplyResources(chartTrend, "chartTrend");
            chartTrend.BorderSkin.BackColor = Color.DimGray;
            chartAreaTrendVolt.AxisX.IsMarginVisible = false;
            chartAreaTrendVolt.AxisX.LineColor = gridColor;
            chartAreaTrendVolt.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.AxisX2.IsMarginVisible = false;
            chartAreaTrendVolt.AxisX2.LineColor = gridColor;
            chartAreaTrendVolt.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartAreaTrendVolt.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.AxisY.LineColor = gridColor;
            chartAreaTrendVolt.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.AxisY2.LineColor = gridColor;
            chartAreaTrendVolt.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaTrendVolt.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaTrendVolt.Name = "ChartAreaVolt";
            chartAreaTrendAmp.AxisX.IsMarginVisible = false;
            chartAreaTrendAmp.AxisX.LineColor = gridColor;
            chartAreaTrendAmp.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.AxisX2.LineColor = gridColor;
            chartAreaTrendAmp.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.AxisY.LineColor = gridColor;
            chartAreaTrendAmp.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.AxisY2.LineColor = gridColor;
            chartAreaTrendAmp.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaTrendAmp.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaTrendAmp.Name = "ChartAreaAmp";
            chartTrend.ChartAreas.Add(chartAreaTrendVolt);
            chartTrend.ChartAreas.Add(chartAreaTrendAmp);
            chartTrend.Name = "chartTrend";
            seriesVoltMinMax.ChartArea = "ChartAreaVolt";
            seriesVoltMinMax.ChartType = SeriesChartType.Range;
            seriesVoltMinMax.Color = Color.FromArgb(124, 213, 255);
            seriesVoltMinMax.Name = "SeriesVoltMinMax";
            seriesVoltMinMax.XValueType = ChartValueType.DateTime;
            seriesVoltMinMax.YValuesPerPoint = 2;
            seriesVoltMinMax.YValueType = ChartValueType.Single;
            seriesVolt.BorderWidth = 2;
            seriesVolt.ChartArea = "ChartAreaVolt";
            seriesVolt.ChartType = SeriesChartType.Line;
            seriesVolt.Color = Color.FromArgb(0, 124, 182);
            seriesVolt.Name = "SeriesVolt";
            seriesVolt.XValueType = ChartValueType.DateTime;
            seriesVolt.YValueType = ChartValueType.Single;
            seriesAmpMinMax.ChartArea = "ChartAreaAmp";
            seriesAmpMinMax.ChartType = SeriesChartType.Range;
            seriesAmpMinMax.Color = Color.FromArgb(252, 213, 168);
            seriesAmpMinMax.Name = "SeriesAmpMinMax";
            seriesAmpMinMax.XValueType = ChartValueType.DateTime;
            seriesAmpMinMax.YValuesPerPoint = 2;
            seriesAmpMinMax.YValueType = ChartValueType.Single;
            seriesAmp.BorderWidth = 2;
            seriesAmp.ChartArea = "ChartAreaAmp";
            seriesAmp.ChartType = SeriesChartType.Line;
            seriesAmp.Color = Color.FromArgb(248, 151, 38);
            seriesAmp.Name = "SeriesAmp";
            seriesAmp.XValueType = ChartValueType.DateTime;
            seriesAmp.YValueType = ChartValueType.Single;
            chartTrend.Series.Add(seriesVoltMinMax);
            chartTrend.Series.Add(seriesVolt);
            chartTrend.Series.Add(seriesAmpMinMax);
            chartTrend.Series.Add(seriesAmp);
            chartTrend.Click += chartTrend_Click;
            chartTrend.MouseMove += chartTrend_MouseMove;
            // 
            // tabPageDipSwell
            // 
            resources.ApplyResources(tabPageDipSwell, "tabPageDipSwell");
            tabPageDipSwell.Controls.Add(chartCyRms);
            tabPageDipSwell.Name = "tabPageDipSwell";
            tabPageDipSwell.UseVisualStyleBackColor = true;
            // 
            // chartCyRms
            // 
            resources.ApplyResources(chartCyRms, "chartCyRms");
            chartCyRms.BorderSkin.BackColor = Color.DimGray;
            chartAreaCyRmsVolt.AxisX.IsMarginVisible = false;
            chartAreaCyRmsVolt.AxisX.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX2.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartAreaCyRmsVolt.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY2.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsVolt.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsVolt.Name = "ChartAreaVolt";
            chartAreaCyRmsAmp.AxisX.IsMarginVisible = false;
            chartAreaCyRmsAmp.AxisX.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX2.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY2.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaCyRmsAmp.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaCyRmsAmp.Name = "ChartAreaAmp";
            chartCyRms.ChartAreas.Add(chartAreaCyRmsVolt);
            chartCyRms.ChartAreas.Add(chartAreaCyRmsAmp);
            chartCyRms.Name = "chartCyRms";
            seriesVoltCyRms.ChartArea = "ChartAreaVolt";
            seriesVoltCyRms.ChartType = SeriesChartType.Range;
            seriesVoltCyRms.Color = Color.FromArgb(0, 124, 182);
            seriesVoltCyRms.Name = "SeriesVoltCyRms";
            seriesVoltCyRms.XValueType = ChartValueType.DateTime;
            seriesVoltCyRms.YValuesPerPoint = 2;
            seriesVoltCyRms.YValueType = ChartValueType.Single;
            seriesAmpCyRms.ChartArea = "ChartAreaAmp";
            seriesAmpCyRms.ChartType = SeriesChartType.Range;
            seriesAmpCyRms.Color = Color.FromArgb(248, 151, 38);
            seriesAmpCyRms.Name = "SeriesAmpCyRms";
            seriesAmpCyRms.XValueType = ChartValueType.DateTime;
            seriesAmpCyRms.YValuesPerPoint = 2;
            seriesAmpCyRms.YValueType = ChartValueType.Single;
            chartCyRms.Series.Add(seriesVoltCyRms);
            chartCyRms.Series.Add(seriesAmpCyRms);
            chartCyRms.MouseMove += chartTrend_MouseMove;
            // 
            // tabPageFreq
            // 
            resources.ApplyResources(tabPageFreq, "tabPageFreq");
            tabPageFreq.Controls.Add(chartFreq);
            tabPageFreq.Name = "tabPageFreq";
            tabPageFreq.UseVisualStyleBackColor = true;
            // 
            // chartFreq
            // 
            resources.ApplyResources(chartFreq, "chartFreq");
            chartFreq.BorderSkin.BackColor = Color.DimGray;
            chartAreaFreq.AxisX.IsMarginVisible = false;
            chartAreaFreq.AxisX.LineColor = gridColor;
            chartAreaFreq.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaFreq.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaFreq.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaFreq.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaFreq.AxisX2.LineColor = gridColor;
            chartAreaFreq.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartAreaFreq.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaFreq.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaFreq.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaFreq.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaFreq.AxisY.LineColor = gridColor;
            chartAreaFreq.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaFreq.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaFreq.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaFreq.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaFreq.AxisY2.LineColor = gridColor;
            chartAreaFreq.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaFreq.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaFreq.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaFreq.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaFreq.Name = "ChartAreaFreq";
            chartFreq.ChartAreas.Add(chartAreaFreq);
            chartFreq.Name = "chartFreq";
            seriesFreqMinMax.ChartArea = "ChartAreaFreq";
            seriesFreqMinMax.ChartType = SeriesChartType.Range;
            seriesFreqMinMax.Color = Color.FromArgb(124, 213, 255);
            seriesFreqMinMax.Name = "SeriesFreqMinMax";
            seriesFreqMinMax.XValueType = ChartValueType.DateTime;
            seriesFreqMinMax.YValuesPerPoint = 2;
            seriesFreqMinMax.YValueType = ChartValueType.Single;
            seriesFreq.BorderWidth = 2;
            seriesFreq.ChartArea = "ChartAreaFreq";
            seriesFreq.ChartType = SeriesChartType.Line;
            seriesFreq.Color = Color.FromArgb(0, 124, 182);
            seriesFreq.Name = "SeriesFreq";
            seriesFreq.XValueType = ChartValueType.DateTime;
            seriesFreq.YValueType = ChartValueType.Single;
            chartFreq.Series.Add(seriesFreqMinMax);
            chartFreq.Series.Add(seriesFreq);
            chartFreq.MouseMove += chartTrend_MouseMove;
            // 
            // tabPagePower
            // 
            resources.ApplyResources(tabPagePower, "tabPagePower");
            tabPagePower.Controls.Add(chartPow);
            tabPagePower.Name = "tabPagePower";
            tabPagePower.UseVisualStyleBackColor = true;
            // 
            // chartPow
            // 
            resources.ApplyResources(chartPow, "chartPow");
            chartPow.BorderSkin.BackColor = Color.DimGray;
            chartAreaPow.AxisX.IsMarginVisible = false;
            chartAreaPow.AxisX.LineColor = gridColor;
            chartAreaPow.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaPow.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaPow.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaPow.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaPow.AxisX2.LineColor = gridColor;
            chartAreaPow.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartAreaPow.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaPow.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaPow.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaPow.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaPow.AxisY.LineColor = gridColor;
            chartAreaPow.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaPow.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaPow.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaPow.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaPow.AxisY2.LineColor = gridColor;
            chartAreaPow.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaPow.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaPow.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaPow.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaPow.Name = "ChartAreaVolt";
            chartPow.ChartAreas.Add(chartAreaPow);
            chartPow.Name = "chartPow";
            seriesVaMinMax.ChartArea = "ChartAreaVolt";
            seriesVaMinMax.ChartType = SeriesChartType.Range;
            seriesVaMinMax.Color = Color.FromArgb(252, 213, 168);
            seriesVaMinMax.Name = "SeriesVaMinMax";
            seriesVaMinMax.XValueType = ChartValueType.DateTime;
            seriesVaMinMax.YValuesPerPoint = 2;
            seriesVaMinMax.YValueType = ChartValueType.Single;
            seriesVa.BorderWidth = 2;
            seriesVa.ChartArea = "ChartAreaVolt";
            seriesVa.ChartType = SeriesChartType.Line;
            seriesVa.Color = Color.FromArgb(248, 151, 38);
            seriesVa.Name = "SeriesVa";
            seriesVa.XValueType = ChartValueType.DateTime;
            seriesVa.YValuesPerPoint = 1;
            seriesVa.YValueType = ChartValueType.Single;
            seriesVarMinMax.ChartArea = "ChartAreaVolt";
            seriesVarMinMax.ChartType = SeriesChartType.Range;
            seriesVarMinMax.Color = Color.FromArgb(195, 108, 112);
            seriesVarMinMax.Name = "SeriesVarMinMax";
            seriesVarMinMax.XValueType = ChartValueType.DateTime;
            seriesVarMinMax.YValuesPerPoint = 2;
            seriesVarMinMax.YValueType = ChartValueType.Single;
            seriesVar.BorderWidth = 2;
            seriesVar.ChartArea = "ChartAreaVolt";
            seriesVar.ChartType = SeriesChartType.Line;
            seriesVar.Color = Color.FromArgb(118, 48, 51);
            seriesVar.Name = "SeriesVar";
            seriesVar.XValueType = ChartValueType.DateTime;
            seriesVar.YValueType = ChartValueType.Single;
            seriesWattMinMax.ChartArea = "ChartAreaVolt";
            seriesWattMinMax.ChartType = SeriesChartType.Range;
            seriesWattMinMax.Color = Color.FromArgb(124, 213, 255);
            seriesWattMinMax.Name = "SeriesWattMinMax";
            seriesWattMinMax.XValueType = ChartValueType.DateTime;
            seriesWattMinMax.YValuesPerPoint = 2;
            seriesWattMinMax.YValueType = ChartValueType.Single;
            seriesWatt.BorderWidth = 2;
            seriesWatt.ChartArea = "ChartAreaVolt";
            seriesWatt.ChartType = SeriesChartType.Line;
            seriesWatt.Color = Color.FromArgb(0, 124, 182);
            seriesWatt.Name = "SeriesWatt";
            seriesWatt.XValueType = ChartValueType.DateTime;
            seriesWatt.YValueType = ChartValueType.Single;
            chartPow.Series.Add(seriesVaMinMax);
            chartPow.Series.Add(seriesVa);
            chartPow.Series.Add(seriesVarMinMax);
            chartPow.Series.Add(seriesVar);
            chartPow.Series.Add(seriesWattMinMax);
            chartPow.Series.Add(seriesWatt);
            chartPow.MouseMove += chartTrend_MouseMove;
            // 
            // tabPageEnergy
            // 
            resources.ApplyResources(tabPageEnergy, "tabPageEnergy");
            tabPageEnergy.Controls.Add(chart2);
            tabPageEnergy.Name = "tabPageEnergy";
            tabPageEnergy.UseVisualStyleBackColor = true;
            // 
            // chart2
            // 
            resources.ApplyResources(chart2, "chart2");
            chart2.BorderSkin.BackColor = Color.DimGray;
            chartAreaEnergy.AxisX.IsMarginVisible = false;
            chartAreaEnergy.AxisX.LineColor = gridColor;
            chartAreaEnergy.AxisX.MajorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisX.MajorTickMark.LineColor = gridColor;
            chartAreaEnergy.AxisX.MinorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisX.MinorTickMark.LineColor = gridColor;
            chartAreaEnergy.AxisX2.LineColor = gridColor;
            chartAreaEnergy.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartAreaEnergy.AxisX2.MajorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisX2.MajorTickMark.LineColor = gridColor;
            chartAreaEnergy.AxisX2.MinorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisX2.MinorTickMark.LineColor = gridColor;
            chartAreaEnergy.AxisY.LineColor = gridColor;
            chartAreaEnergy.AxisY.MajorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisY.MajorTickMark.LineColor = gridColor;
            chartAreaEnergy.AxisY.MinorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisY.MinorTickMark.LineColor = gridColor;
            chartAreaEnergy.AxisY2.LineColor = gridColor;
            chartAreaEnergy.AxisY2.MajorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisY2.MajorTickMark.LineColor = gridColor;
            chartAreaEnergy.AxisY2.MinorGrid.LineColor = gridColor;
            chartAreaEnergy.AxisY2.MinorTickMark.LineColor = gridColor;
            chartAreaEnergy.Name = "ChartAreaEnergy";
            chart2.ChartAreas.Add(chartAreaEnergy);
            chart2.Name = "chart2";
            seriesEnergyWatt.BorderWidth = 2;
            seriesEnergyWatt.ChartArea = "ChartAreaEnergy";
            seriesEnergyWatt.ChartType = SeriesChartType.Line;
            seriesEnergyWatt.Color = Color.FromArgb(0, 124, 182);
            seriesEnergyWatt.Name = "SeriesWatt";
            seriesEnergyWatt.XValueType = ChartValueType.DateTime;
            seriesEnergyWatt.YValueType = ChartValueType.Single;
            seriesEnergyVar.BorderWidth = 2;
            seriesEnergyVar.ChartArea = "ChartAreaEnergy";
            seriesEnergyVar.ChartType = SeriesChartType.Line;
            seriesEnergyVar.Color = Color.FromArgb(118, 48, 51);
            seriesEnergyVar.Name = "SeriesVar";
            seriesEnergyVar.XValueType = ChartValueType.DateTime;
            seriesEnergyVar.YValueType = ChartValueType.Single;
            chart2.Series.Add(seriesEnergyWatt);
            chart2.Series.Add(seriesEnergyVar);
            chart2.MouseMove += chartTrend_MouseMove;
            // 
            // tabPageEvent
            // 
            resources.ApplyResources(tabPageEvent, "tabPageEvent");
            tabPageEvent.Controls.Add(dataGridViewEvent);
            tabPageEvent.Controls.Add(toolStrip4);
            tabPageEvent.Name = "tabPageEvent";
            tabPageEvent.UseVisualStyleBackColor = true;
            // 
            // dataGridViewEvent
            // 
            resources.ApplyResources(dataGridViewEvent, "dataGridViewEvent");
            dataGridViewEvent.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
            dataGridViewEvent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewEvent.Name = "dataGridViewEvent";
            dataGridViewEvent.ReadOnly = true;
            dataGridViewEvent.RowTemplate.Height = 23;
            dataGridViewEvent.CellFormatting += dataGridViewEvent_CellFormatting;
            // 
            // toolStrip4
            // 
            resources.ApplyResources(toolStrip4, "toolStrip4");
            toolStrip4.Items.AddRange(new ToolStripItem[] { toolStripButtonEventExport });
            toolStrip4.Name = "toolStrip4";
            // 
            // toolStripButtonEventExport
            // 
            resources.ApplyResources(toolStripButtonEventExport, "toolStripButtonEventExport");
            toolStripButtonEventExport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonEventExport.Name = "toolStripButtonEventExport";
            toolStripButtonEventExport.Click += toolStripButtonEventExport_Click;
            // 
            // tabPageEventWave
            // 
            resources.ApplyResources(tabPageEventWave, "tabPageEventWave");
            tabPageEventWave.Controls.Add(splitContainer1);
            tabPageEventWave.Controls.Add(toolStrip2);
            tabPageEventWave.Name = "tabPageEventWave";
            tabPageEventWave.UseVisualStyleBackColor = true;
            // 
            // toolStrip2
            // 
            resources.ApplyResources(toolStrip2, "toolStrip2");
            toolStrip2.Items.AddRange(new ToolStripItem[] { toolStripButton1, toolStripButton2 });
            toolStrip2.Name = "toolStrip2";
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(toolStripButton1, "toolStripButton1");
            toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Click += tSBDownloadWave_Click;
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(toolStripButton2, "toolStripButton2");
            toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Click += toolStripButtonExportEventWave_Click;
            // 
            // tabPageEventRms
            // 
            resources.ApplyResources(tabPageEventRms, "tabPageEventRms");
            tabPageEventRms.Controls.Add(splitContainer2);
            tabPageEventRms.Controls.Add(toolStrip1);
            tabPageEventRms.Name = "tabPageEventRms";
            tabPageEventRms.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(toolStrip1, "toolStrip1");
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButtonDownload, toolStripButton3 });
            toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonDownload
            // 
            resources.ApplyResources(toolStripButtonDownload, "toolStripButtonDownload");
            toolStripButtonDownload.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonDownload.Name = "toolStripButtonDownload";
            toolStripButtonDownload.Click += tSBDownloadRms_Click;
            // 
            // toolStripButton3
            // 
            resources.ApplyResources(toolStripButton3, "toolStripButton3");
            toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Click += toolStripButtonExportEventRms_Click;
            // 
            // TrendDock
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Name = "TrendDock";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewEventWave).EndInit();
            ((ISupportInitialize)dataGridViewEventWaveData).EndInit();
            ((ISupportInitialize)chartEventWave).EndInit();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel2.ResumeLayout(false);
            splitContainer4.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewEventRms).EndInit();
            ((ISupportInitialize)dataGridViewEventRmsData).EndInit();
            ((ISupportInitialize)chartEventRms).EndInit();
            tabControl1.ResumeLayout(false);
            tabPageSpreadsheet.ResumeLayout(false);
            tabPageSpreadsheet.PerformLayout();
            ((ISupportInitialize)dataGridViewSpreadsheet).EndInit();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            tabPageVA.ResumeLayout(false);
            ((ISupportInitialize)chartTrend).EndInit();
            tabPageDipSwell.ResumeLayout(false);
            ((ISupportInitialize)chartCyRms).EndInit();
            tabPageFreq.ResumeLayout(false);
            ((ISupportInitialize)chartFreq).EndInit();
            tabPagePower.ResumeLayout(false);
            ((ISupportInitialize)chartPow).EndInit();
            tabPageEnergy.ResumeLayout(false);
            ((ISupportInitialize)chart2).EndInit();
            tabPageEvent.ResumeLayout(false);
            tabPageEvent.PerformLayout();
            ((ISupportInitialize)dataGridViewEvent).EndInit();
            toolStrip4.ResumeLayout(false);
            toolStrip4.PerformLayout();
            tabPageEventWave.ResumeLayout(false);
            tabPageEventWave.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            tabPageEventRms.ResumeLayout(false);
            tabPageEventRms.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
