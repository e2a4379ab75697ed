using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace sollavex
{
    /// <summary>
    /// The bottom dock that lists every command sent to the instrument with its time.
    /// </summary>
    public class DebugDock : DockContent
    {
        public ListBox listBox1;

        public DebugDock()
        {
            listBox1 = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            Controls.Add(listBox1);
            Text = "Debug";
            Height = 150;
        }

        /// <summary>
        /// Called from the transmit worker, so the list is changed on the UI thread once the handle exists.
        /// </summary>
        public void AddRxString(string s)
        {
            if (listBox1.InvokeRequired)
            {
                listBox1.Invoke((MethodInvoker)(() => AddRxString(s)));
                return;
            }
            listBox1.Items.Add(s);
            listBox1.TopIndex = listBox1.Items.Count - 1;
        }
    }
}
