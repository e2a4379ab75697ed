/*
 * Main window for a Bluetooth link to a measuring device: it connects through BtManager, sends
 * queued text commands and passes each reply record to the dock that shows it. Three background
 * workers share the work. The transmit worker sends the head of TxQue and then waits until the
 * _responce flag turns true. The receive worker splits incoming text into records in RxQue and
 * sets that flag when a line ending closes a reply, and the process worker dispatches each record
 * by its leading tag. The process worker starts in the constructor; the other two start only after
 * ConnetDevice succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using System.Windows.Forms;
using AutoUpdaterDotNET;
using InTheHand.Net.Bluetooth.AttributeIds;
using InTheHand.Net.Bluetooth.Widcomm;
using InTheHand.Net.Sockets;
using WeifenLuo.WinFormsUI.Docking;

using Font = System.Drawing.Font;
using Icon = System.Drawing.Icon;

namespace sollavex
{
    public partial class Form1 : Form
    {
        private readonly SnapshotDock _snapshotDock = new SnapshotDock();
        private ConnectDock _connectDock = new ConnectDock();
        private DebugDock _debugDock = new DebugDock();
        private InrushDock _inrushDock = new InrushDock();
        /// <summary>
        /// False from the moment a command is written until the receive worker sees the CRLF that
        /// ends its reply. The transmit loop and WorkerMethod both poll it, and the transmit worker
        /// sends nothing else while it is false.
        /// </summary>
        private bool _responce = true;

        private TrendListDock _trendListDock = new TrendListDock();
        private ValueDock _valueDock = new ValueDock();
        /// <summary>
        /// A value above zero makes the wait window draw progress as WaitWindowProgressVal out of
        /// this maximum. WorkerMethod sets it back to -1 after each wait, so a caller must set it
        /// again before every command that should show progress.
        /// </summary>
        private int _waitWindowProgressMax = -1;
        private int _waitWindowProgressVal;
        /// <summary>
        /// Replaced by the sixth field of the device's version line in VersionVerify.
        /// </summary>
        public string DevBrand = "DALNELOR";

        /// <summary>
        /// Received records in arrival order; an empty string marks the end of one reply. Adds and
        /// removals lock the list.
        /// </summary>
        public List<string> RxQue;

        /// <summary>
        /// Chosen in Form1_Load from the marker file found next to the executable, and used there
        /// to pick the window title.
        /// </summary>
        public string SwBrand = "DALNELOR";
        /// <summary>
        /// Commands waiting to be sent; the transmit worker sends and removes only the head.
        /// </summary>
        public List<Packet> TxQue;
        /// <summary>
        /// Filled by BtManager.Connect through its out parameter; the transmit worker idles while
        /// it is null.
        /// </summary>
        private NetworkStream _bluetoothStream;

        private BtManager _bm;
        /// <summary>
        /// Time of the last command sent or the last reply ended.
        /// </summary>
        private DateTime _txTime;
        /// <summary>
        /// Tag of the last command sent; T, R, W and E records are handed to it when it is a
        /// TrendDock.
        /// </summary>
        private object lastTxPacketTag;
        private ToolStripMenuItem aboutToolStripMenuItem;

        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButtonInrush;
        private ToolStripButton toolStripConnect;
        private BackgroundWorker PacketProcWorker;
        private MenuStrip menuStrip1;
        private BackgroundWorker PacketTransmitWorker;
        private BackgroundWorker PacketReceiveWorker;
        private ToolStrip toolStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripButton toolStripTest;
        private DockPanel dockPanel;

        /// <summary>
        /// Builds the controls and creates the Bluetooth manager, calling Dispose when the
        /// manager's Mac is null.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            
            _bm = new BtManager();
            if (_bm.Mac == null)
            {
                Dispose();
            }

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            TxQue = new List<Packet>();
            RxQue = new List<string>();

            // The process worker loops for the life of the form and reads RxQue, so the queues are
            // created before it starts.
            PacketProcWorker.RunWorkerAsync() ;
        }

        public DockPanel DockPanel
        {
            get { return dockPanel; }
        }

        public TrendListDock TrendListDock
        {
            get { return _trendListDock; }
            set { _trendListDock = value; }
        }

        public ValueDock ValueDock
        {
            get { return _valueDock; }
            set { _valueDock = value; }
        }

        public BtManager BtManager
        {
            get { return _bm; }
            set { _bm = value; }
        }

        public ConnectDock ConnectDock
        {
            get { return _connectDock; }
            set { _connectDock = value; }
        }

        public InrushDock InrushDock
        {
            get { return _inrushDock; }
            set { _inrushDock = value; }
        }

        public DebugDock DebugDock
        {
            get { return _debugDock; }
            set { _debugDock = value; }
        }

        public int WaitWindowProgressMax
        {
            get { return _waitWindowProgressMax; }
            set { _waitWindowProgressMax = value; }
        }

        public int WaitWindowProgressVal
        {
            get { return _waitWindowProgressVal; }
            set { _waitWindowProgressVal = value; }
        }

        /// <summary>
        /// Runs inside the wait window while a command awaits its reply. It polls _responce every
        /// 10 ms and refreshes the progress bar through Invoke when a maximum is set. It then fills
        /// the bar, pauses 200 ms and returns the first argument, or a fixed text when there is
        /// none.
        /// </summary>
        private void WorkerMethod(Object sender, WaitWindowEventArgs e)
        {
            while (_responce == false)
            {
                if (_waitWindowProgressMax > 0)
                {
                    Invoke((MethodInvoker)delegate
                    {
                        var w = sender as WaitWindowGui;
                        if (w != null) w.SetProgress(_waitWindowProgressVal, _waitWindowProgressMax);
                    });
                }
                Thread.Sleep(10);
            }
            if (_waitWindowProgressMax > 0)
            {
                Invoke((MethodInvoker)delegate
                {
                    var w = sender as WaitWindowGui;
                    if (w != null)
                        w.SetProgress(_waitWindowProgressMax, _waitWindowProgressMax);
                });
            }
            Thread.Sleep(200);

            if (e.Arguments.Count > 0)
                e.Result = e.Arguments[0].ToString();
            else
                e.Result = "Hello World";
            // Clearing the maximum here limits a progress setting to a single command.
            _waitWindowProgressMax = -1;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            _bm.Scan();
        }

        /// <summary>
        /// Switches the connect dock from docked left to auto-hidden on the left; from any other
        /// state it docks it left.
        /// </summary>
        private void toolStripConnect_Click(object sender, EventArgs e)
        {
            _connectDock.Show(dockPanel, _connectDock.DockState == DockState.DockLeft ? DockState.DockLeftAutoHide : DockState.DockLeft);
        }

        /// <summary>
        /// Shows the trend list dock when hidden and hides it otherwise; the value, inrush and
        /// snapshot buttons work the same way on their docks.
        /// </summary>
        private void toolStripTest_Click(object sender, EventArgs e)
        {
            if (_trendListDock.DockState == DockState.Hidden)
            {
                _trendListDock.Show();
            }
            else
            {
                _trendListDock.Hide();
            }
        }

        /// <summary>
        /// Tries to connect up to three times, pausing one second after each failed try, the third
        /// included. On success it starts the transmit and receive workers, hides the connect dock
        /// and enables the four toolbar buttons that Form1_Load disabled. On failure nothing else
        /// changes.
        /// </summary>
        public bool ConnetDevice(BluetoothDeviceInfo bi)
        {
            bool status = false;

            for (int i = 0; i < 3; i++)
            {
                status = _bm.Connect(bi, out _bluetoothStream);
                if (status)
                    break;
                Thread.Sleep(1000);
            }

            if (status)
            {
                PacketTransmitWorker.RunWorkerAsync();
                PacketReceiveWorker.RunWorkerAsync();

                _connectDock.Hide();
                toolStripButton1.Enabled = true;
                toolStripTest.Enabled = true;
                toolStripButtonInrush.Enabled = true;
                toolStripButton2.Enabled = true;

                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Stops the transmit worker first and pumps messages while it is busy. That worker calls
        /// Invoke on the UI thread, so a plain wait here would leave both threads waiting on each
        /// other.
        /// </summary>
        public bool DisconnetDevice()
        {

            PacketTransmitWorker.CancelAsync();
            while(PacketTransmitWorker.IsBusy)
                Application.DoEvents();

            // Closing the link ends the receive worker's blocking read, so it goes first.
            _bm.Disconnect();

            // The receive loop checks no cancellation flag; it ends when the closed link ends its
            // read, and CancelAsync only marks the request.
            PacketReceiveWorker.CancelAsync();
            while (PacketReceiveWorker.IsBusy)
                Application.DoEvents();

            return false;
        }

        /// <summary>
        /// Sends one command at a time. Each pass checks for cancellation and waits for a stream.
        /// It then writes the head of TxQue as UTF-8 and blocks until the reply is complete or
        /// cancellation is requested.
        /// </summary>
        private void PacketTransmitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            StreamWriter sw = null;
            while (true)
            {
                if (PacketTransmitWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (_bluetoothStream == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // The writer is created the first time a stream is seen and the pass restarts, so
                // cancellation and the stream are checked again before anything is sent; the
                // command bytes below go straight to the stream.
                if (sw == null)
                {
                    sw = new StreamWriter(_bluetoothStream) { AutoFlush = true };
                    continue;
                }

                if (_bluetoothStream.CanWrite && TxQue.Count > 0)
                {
                    // Logs the outgoing command in the debug dock with a millisecond timestamp and
                    // a ">" marker.
                    _debugDock.AddRxString(DateTime.Now.ToString("HH:mm:ss:fff") + " > " + TxQue[0].Str);
                    byte[] bytes = Encoding.UTF8.GetBytes(TxQue[0].Str);
                    // A snapshot-data command carries its slot number in Tag, which must be a
                    // boxed int for this cast.
                    if (TxQue[0].Str.Contains("SNAP") && TxQue[0].Str.Contains("DATA"))
                    {
                        _snapshotDock.DownloadSlotNum = (int) TxQue[0].Tag;
                    }
                    // Kept so the process worker can route trend replies to the dock that asked
                    // for them.
                    lastTxPacketTag = TxQue[0].Tag;
                    // Cleared before the command goes out, so a quick reply is not overwritten.
                    _responce = false;
                    _bluetoothStream.Write(bytes, 0, bytes.Length);
                    TxQue.RemoveAt(0);
                    _txTime = DateTime.Now;

                    // Redraw of the debug list is suspended on the UI thread while the reply
                    // arrives and is resumed after it.
                    Invoke((MethodInvoker)delegate
                    {
                        _debugDock.listBox1.BeginUpdate();
                    });

                    Invoke((MethodInvoker)delegate
                    {
                        // The wait window runs WorkerMethod, which polls the same _responce flag.
                        WaitWindow.Show(WorkerMethod, null);
                    });

                    // Disconnecting cancels the wait, so a device that never answers does not hold the link.
                    while (_responce == false && !PacketTransmitWorker.CancellationPending)
                        Thread.Sleep(10);
                    
                    Invoke((MethodInvoker)delegate
                    {
                        _debugDock.listBox1.EndUpdate();
                    });
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Reads every character available, splits the buffer into records and delimiters, and
        /// carries the unfinished tail into the next pass.
        /// </summary>
        private void PacketReceiveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var sr = new StreamReader(_bluetoothStream);
            var sb = new StringBuilder();
            // EndOfStream blocks until more data arrives or the stream ends, so this loop waits on
            // the link and exits when it closes.
            while (!sr.EndOfStream)
            {
                while(sr.Peek() > -1)
                {
                    var c = (char)sr.Read();
                    sb.Append(c);
                }
                // The pattern has capturing groups, so Regex.Split keeps the delimiters as
                // elements. For "L",a,"\r","L",b followed by CRLF and then "D", the pieces are
                // "L",a then ,"\r", then "L",b then the CRLF then "D".
                var rxList = Regex.Split(sb.ToString(), @"(,?""?\r"",)|(\r\n)");
                // The last element is skipped because it may be a record cut off mid-way; it
                // becomes the start of the next buffer, like "D" in the example.
                for (int i = 0; i < rxList.Length - 1; i++)
                {
                    // A line ending closes the reply. An empty string goes into RxQue as the end
                    // marker, and _responce releases the transmit worker.
                    if (rxList[i] == "\n" || rxList[i] == "\r\n")
                    {
                        _txTime = DateTime.Now;
                        lock (RxQue) RxQue.Add("");
                        _responce = true;
                    }
                    else
                    {
                        // The exact ,"\r", separator and empty pieces are dropped, so the example
                        // queues "L",a then "L",b then the end marker.
                        if (rxList[i] != ",\"\r\"," && rxList[i] != "")
                            lock (RxQue) RxQue.Add(rxList[i]);
                    }
                }
                sb = new StringBuilder(rxList[rxList.Length - 1]);
            }
        }

        /// <summary>
        /// Only requests cancellation; it does not wait for the workers to stop.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            PacketTransmitWorker.CancelAsync();
            PacketReceiveWorker.CancelAsync();
        }

        private void toolStripButtonInrush_Click(object sender, EventArgs e)
        {
            if (_inrushDock.DockState == DockState.Hidden)
            {
                _inrushDock.Show();
            }
            else
            {
                _inrushDock.Hide();
            }
        }

        /// <summary>
        /// The three marker files are checked in turn and a later one overrides an earlier one, so
        /// the last one checked wins when several exist. When none exists, SwBrand keeps its
        /// initial value.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            var path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            var zenvovanIni = new FileInfo(path + "\\zenvovan550.ini");
            if (zenvovanIni.Exists)
                SwBrand = "ZENVOVAN";

            var taltaliaIni = new FileInfo(path + "\\taltalia505a.ini");
            if (taltaliaIni.Exists)
                SwBrand = "Taltalia";

            var dalnelorIni = new FileInfo(path + "\\dalnelor550.ini");
            if (dalnelorIni.Exists)
                SwBrand = "DALNELOR";
            
            
            Icon = new Icon(path + "\\icon.ico");
            
            if (SwBrand == "DALNELOR")
            {
                Text = "DALNELOR 550 PC S/W";
            }
            else if (SwBrand == "Taltalia")
            {
                Text = "Taltalia 505A PC S/W";
            }
            else if (SwBrand == "ZENVOVAN")
            {
                Text = "ZENVOVAN 550 PC S/W";
            }

            // Each dock is first shown on the dock panel in its place and then hidden, so the
            // parameterless Show in the toolbar handlers brings it back in that place.
            _connectDock.Show(dockPanel, DockState.DockLeft);
            _inrushDock.Show(dockPanel, DockState.Document);
            TrendListDock.Show(dockPanel, DockState.Document);
            _debugDock.Show(dockPanel, DockState.DockBottom);
            _valueDock.Show(dockPanel, DockState.Document);
            _snapshotDock.Show(dockPanel, DockState.Document);
            _inrushDock.Hide();
            TrendListDock.Hide();
            _valueDock.Hide();
            _snapshotDock.Hide();
            _debugDock.Hide();
            // These stay disabled until ConnetDevice succeeds.
            toolStripButton1.Enabled = false;
            toolStripTest.Enabled = false;
            toolStripButtonInrush.Enabled = false;
            toolStripButton2.Enabled = false;

            // Starts the AutoUpdater check against the update feed; with OpenDownloadPage set, the
            // download page is opened instead of downloading in place.
            AutoUpdater.OpenDownloadPage = true;
            AutoUpdater.Start("https://updates.example/app/analyzer/update_info.xml");
        }

        /// <summary>
        /// Splits the version line on commas and carriage returns and reads fields by position.
        /// Fields 0 and 1 hold the brand and model, 3 and 4 hold version numbers, and 5 goes to
        /// DevBrand, so the line needs at least six fields.
        /// </summary>
        void VersionVerify(string versionStr)
        {
            var verInfo = versionStr.Split(',', '\r');
            if (verInfo[0] != "Dalnelor" && verInfo[0] != "DALNELOR" && verInfo[0] != "ZENVOVAN" && verInfo[1] != "550")
            {
                MessageBox.Show("It can not be used in this device.");
            }
            // Numbers parse with the invariant culture, so a dot is the decimal mark whatever the
            // system locale. For example, "1.00" gives 1.0, which is below 1.01, so the form
            // closes.
            var style = NumberStyles.Number;
            double verNum;
            if (double.TryParse(verInfo[3], style, CultureInfo.InvariantCulture, out verNum))
            {
                if (verNum < 1.01)
                {
                    MessageBox.Show(Properties.Resources.Form1_VersionVerify_);
                    // This runs on the process worker, so Close is marshalled to the UI thread
                    // with Invoke.
                    Invoke((MethodInvoker)Close);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Form1_VersionVerify_Can_not_check_the_version_of_the_device_);
                Invoke((MethodInvoker)Close);
            }

            double protectVerNum;
            if (double.TryParse(verInfo[4], style, CultureInfo.InvariantCulture, out protectVerNum) == false)
            {
                MessageBox.Show(Properties.Resources.Form1_VersionVerify_Can_not_check_the_version_of_the_device_);
                Invoke((MethodInvoker)Close);
            }
            DevBrand = verInfo[5];
        }

        /// <summary>
        /// Takes records from the head of RxQue and sends each to the handler for its leading
        /// quoted tag. lastResult remembers which kind came last, so the empty end marker can be
        /// forwarded as an empty string to that same handler. Kinds 1, 4 and 9 get no end call, and
        /// CT_RANGE and version lines leave lastResult unchanged.
        /// </summary>
        private void PacketProcWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            int lastResult = 0;

            while (true)
            {
                if (RxQue.Count > 0 && RxQue[0] != null)
                {
                    // T, R, W and E records go to lastTxPacketTag only when it is a TrendDock;
                    // otherwise the null-conditional call skips them.
                    if (RxQue[0].IndexOf("\"D\",") == 0)
                    {
                        lastResult = 4;
                        _valueDock.ValueUpdate(RxQue[0]);
                    }
                    else if (RxQue[0].IndexOf("\"I\",") == 0)
                    {
                        lastResult = 3;
                        _inrushDock.ProcInrushString(RxQue[0]);
                    }
                    else if (RxQue[0].IndexOf("\"L\",") == 0)
                    {
                        _trendListDock.ProcTrendListString(RxQue[0]);
                        lastResult = 1;
                    }
                    else if (RxQue[0].IndexOf("\"T\",") == 0)
                    {
                        (lastTxPacketTag as TrendDock)?.TrendDataAdd(RxQue[0]);
                        lastResult = 2;
                    }
                    else if (RxQue[0].IndexOf("\"R\",") == 0)
                    {
                        (lastTxPacketTag as TrendDock)?.TrendEventRmsDataAdd(RxQue[0]);
                        lastResult = 7;
                    }
                    else if (RxQue[0].IndexOf("\"W\",") == 0)
                    {
                        (lastTxPacketTag as TrendDock)?.TrendEventWaveDataAdd(RxQue[0]);
                        lastResult = 8;
                    }
                    else if (RxQue[0].IndexOf("\"E\",") == 0)
                    {
                        (lastTxPacketTag as TrendDock)?.TrendEventAdd(RxQue[0]);
                        lastResult = 6;
                    }
                    else if (RxQue[0].IndexOf("\"S\",") == 0)
                    {
                        _snapshotDock.SnapshotDataAdd(RxQue[0]);
                        lastResult = 5;
                    }
                    else if (RxQue[0].IndexOf("\"P\",") == 0)
                    {
                        _snapshotDock.SnapshotPhaseDataAdd(RxQue[0]);
                        lastResult = 9;
                    }
                    else if (RxQue[0].IndexOf("\"CT_RANGE\",") == 0)
                    {
                        // Every field after the tag becomes an item in the value dock's drop-down,
                        // with quotes removed and its zero-based position as Tag:
                        // "CT_RANGE","A","B" adds A with Tag 0 and B with Tag 1. Items are added
                        // through Invoke because this runs off the UI thread.
                        var splitedRLine = Regex.Split(RxQue[0], ",");
                        var count = -1;
                        foreach (var tmpStr in splitedRLine)
                        {
                            if (count >= 0)
                            {
                                var itm = new ToolStripMenuItem(tmpStr.Replace("\"", ""), null, _valueDock.AmpsToolStripMenuItem_Click);
                                itm.Tag = count;
                                Invoke((MethodInvoker)delegate { _valueDock.toolStripDropDownButton2.DropDownItems.Add(itm); });
                            }
                            count++;
                        }
                    } else if (RxQue[0].IndexOf("Dalnelor,550") == 0 || RxQue[0].IndexOf("ZENVOVAN,550") == 0)
                    {
                        // Only lines that start with one of the two accepted brand and model pairs
                        // reach VersionVerify.
                        VersionVerify(RxQue[0]);
                    }
                    else if (RxQue[0] == "")
                    {
                        // Example: a trend reply of T records followed by the marker leaves
                        // lastResult at 2, so the TrendDock receives an empty string after its
                        // records.
                        if (lastResult == 2)
                        {
                            (lastTxPacketTag as TrendDock)?.TrendDataAdd("");
                        }
                        if (lastResult == 3)
                        {
                            _inrushDock.ProcInrushString("");
                        }
                        if (lastResult == 5)
                        {
                            _snapshotDock.SnapshotDataAdd("");
                        }
                        if (lastResult == 6)
                        {
                            (lastTxPacketTag as TrendDock)?.TrendEventAdd("");
                        }
                        if (lastResult == 7)
                        {
                            (lastTxPacketTag as TrendDock)?.TrendEventRmsDataAdd("");
                        }
                        if (lastResult == 8)
                        {
                            (lastTxPacketTag as TrendDock)?.TrendEventWaveDataAdd("");
                        }
                    }

                    // Removal comes after handling, under the lock shared with the receive worker;
                    // a record that matches no tag is removed unhandled.
                    lock (RxQue) RxQue.RemoveAt(0);
                }
                else
                {
                    // The short sleep keeps the empty-queue loop from polling without pause.
                    Thread.Sleep(1);
                }
            }

        }

        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            if (_valueDock.DockState == DockState.Hidden)
            {
                _valueDock.Show();
            }
            else
            {
                _valueDock.Hide();
            }
        }

        private void dockPanel_ActiveContentChanged(object sender, EventArgs e)
        {
            
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (_snapshotDock.DockState == DockState.Hidden)
            {
                _snapshotDock.Show();
            }
            else
            {
                _snapshotDock.Hide();
            }
        }


        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new About();
            frm.ShowDialog();
        }
    }

    /// <summary>
    /// One command for the transmit queue. Str is sent as UTF-8, and Tag is copied to
    /// lastTxPacketTag. Tag holds an int slot for snapshot-data commands or a TrendDock that should
    /// receive trend replies.
    /// </summary>
    public class Packet
    {
        public int CmdCode = 0;
        public string Str;
        public object Tag = null;
    }
}
