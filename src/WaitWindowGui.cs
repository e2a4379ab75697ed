/*
 * Runs the owning WaitWindow's worker delegate on another thread once the window appears, shows
 * its progress, and closes when the work ends. OnShown starts DoWork through BeginInvoke.
 * WorkComplete moves back to the UI thread, stores the return value in Result or the thrown
 * exception in Error, then ends the dialog. The worker calls SetProgress, which switches the bar
 * from marquee to a percentage and estimates the time left. A timer reveals the close button 15
 * seconds after start, or 3 seconds after the latest progress change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sollavex
{
    internal class WaitWindowGui : Form
    {
        private readonly WaitWindow _parent;
        internal Exception Error;
        internal object Result;
        private IAsyncResult _threadResult;
        private DateTime estimatedEndTime;
        private TimeSpan estimatedRemain;
        private double estimatedRemainSec;
        private int procMax;
        private int procVal;
        private DateTime startTime;
        private IContainer components;
        public Label MessageLabel;
        private Button button1;
        private Timer timer1;
        public ProgressBar Marque;
        public Label labelProcess;
        public Label labelTimeLeft;
        public Label labelTimeVal;
        public Label labelProcVal;
        public WaitWindowGui(WaitWindow parent)
        {
            InitializeComponent();
            _parent = parent;
            // Pins the window 32 pixels in from the top and right edges of the primary screen's
            // working area.
            Top = Screen.PrimaryScreen.WorkingArea.Top + 32;
            Left = Screen.PrimaryScreen.WorkingArea.Right - Width - 32;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // With no form border, this raised edge is the window's only frame.
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var doworker = new FunctionInvoker<object>(DoWork);
            // Passing the delegate as state lets WorkComplete get it back from AsyncState to call
            // EndInvoke.
            _threadResult = doworker.BeginInvoke(WorkComplete, doworker);

        }

        internal object DoWork()
        {
            // The result is whatever the worker stored in the event args; with no WorkerMethod it
            // is the args' initial Result.
            var wwEventArgs = new WaitWindowEventArgs(_parent, _parent.Args);
            if (_parent.WorkerMethod != null)
            {
                _parent.WorkerMethod(this, wwEventArgs);
            }
            return wwEventArgs.Result;
        }

        private void WorkComplete(IAsyncResult result)
        {

            // If the form is already disposed, nothing is collected, and Result and Error keep
            // their prior values.
            if (!IsDisposed)
            {
                // The callback first runs on the worker thread; Invoke re-enters this method on
                // the UI thread and blocks the worker until it returns.
                if (InvokeRequired)
                {
                    Invoke(new WaitWindow.MethodInvoker<IAsyncResult>(WorkComplete), result);
                    return;
                }
                try
                {
                    // EndInvoke rethrows any exception from the worker, and it is kept in Error.
                    // Result and Error are set before the window closes so the caller can read them
                    // afterwards.
                    Result = ((FunctionInvoker<object>)result.AsyncState).EndInvoke(result);
                }
                catch (Exception ex)
                {
                    Error = ex;
                }
                // Ends the modal loop as Close does, and also while another window's modal loop has disabled this one,
                // where Close is ignored.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The worker thread calls this, so control updates go through Invoke. Remaining time
        /// scales elapsed time by max/val: 10 s elapsed at val 25 of max 100 puts the end at start
        /// plus 40 s, so 30 s remain. With val 0, the previous estimate is kept.
        /// </summary>
        public void SetProgress(int val, int max)
        {
            if (procMax == 0 && max != 0)
            {
                startTime = DateTime.Now;
                Invoke((MethodInvoker)delegate { labelProcess.Visible = true; });
                Invoke((MethodInvoker)delegate { labelProcVal.Visible = true; });
                Invoke((MethodInvoker)delegate { labelTimeLeft.Visible = true; });
                Invoke((MethodInvoker)delegate { labelTimeVal.Visible = true; });
            }
            if (val != 0)
            {
                if (procVal != val)
                {
                    // Restarting at 3000 ms makes the close button appear 3 s after the last
                    // change in val.
                    Invoke((MethodInvoker)delegate { timer1.Stop(); timer1.Interval = 3000; timer1.Start(); });
                    procVal = val;
                }
                var timeOfWorking = DateTime.Now.Subtract(startTime).TotalMilliseconds;
                estimatedEndTime = startTime.AddMilliseconds(timeOfWorking * max / val);
                estimatedRemainSec = estimatedEndTime.Subtract(DateTime.Now).TotalSeconds;
                // Casting to int drops fractional seconds.
                estimatedRemain = new TimeSpan(0, 0, (int)estimatedRemainSec);
            }
            procMax = max;
            Invoke((MethodInvoker)delegate { Marque.Maximum = max; });
            Invoke((MethodInvoker)delegate { Marque.Value = val; });
            Invoke((MethodInvoker)delegate { Marque.Style = ProgressBarStyle.Continuous; });
            Invoke((MethodInvoker)delegate { labelProcVal.Text = string.Format("{0}%", (int)(val * 100.0 / max)); });
            Invoke((MethodInvoker)delegate { labelTimeVal.Text = string.Format("{0}", estimatedRemain); });
        }

        internal void SetMessage(string message)
        {
            // Sets the label directly, with no Invoke, so callers must be on the UI thread.
            MessageLabel.Text = message;
        }

        internal void Cancel()
        {
            // Marshals Close to the UI thread so the worker can call it.
            Invoke((MethodInvoker)Close);
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Nothing hides the button again once it is shown.
            button1.Visible = true;
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Closing here does not stop the worker delegate.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitWindowGui));
            this.Marque = new System.Windows.Forms.ProgressBar();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelProcess = new System.Windows.Forms.Label();
            this.labelTimeLeft = new System.Windows.Forms.Label();
            this.labelTimeVal = new System.Windows.Forms.Label();
            this.labelProcVal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Marque
            // 
            resources.ApplyResources(this.Marque, "Marque");
            this.Marque.MarqueeAnimationSpeed = 10;
            this.Marque.Name = "Marque";
            this.Marque.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // MessageLabel
            // 
            resources.ApplyResources(this.MessageLabel, "MessageLabel");
            this.MessageLabel.BackColor = System.Drawing.Color.Transparent;
            this.MessageLabel.Name = "MessageLabel";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 15000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelProcess
            // 
            resources.ApplyResources(this.labelProcess, "labelProcess");
            this.labelProcess.BackColor = System.Drawing.Color.Transparent;
            this.labelProcess.Name = "labelProcess";
            // 
            // labelTimeLeft
            // 
            resources.ApplyResources(this.labelTimeLeft, "labelTimeLeft");
            this.labelTimeLeft.BackColor = System.Drawing.Color.Transparent;
            this.labelTimeLeft.Name = "labelTimeLeft";
            // 
            // labelTimeVal
            // 
            resources.ApplyResources(this.labelTimeVal, "labelTimeVal");
            this.labelTimeVal.BackColor = System.Drawing.Color.Transparent;
            this.labelTimeVal.Name = "labelTimeVal";
            // 
            // labelProcVal
            // 
            resources.ApplyResources(this.labelProcVal, "labelProcVal");
            this.labelProcVal.BackColor = System.Drawing.Color.Transparent;
            this.labelProcVal.Name = "labelProcVal";
            // 
            // WaitWindowGui
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.labelProcVal);
            this.Controls.Add(this.labelTimeVal);
            this.Controls.Add(this.labelTimeLeft);
            this.Controls.Add(this.Marque);
            this.Controls.Add(this.labelProcess);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.MessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitWindowGui";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Return-typed delegate used for its BeginInvoke/EndInvoke pair.
        /// </summary>
        private delegate T FunctionInvoker<T>();
    }
}
