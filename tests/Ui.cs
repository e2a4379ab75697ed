using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using sollavex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sollavex.Tests
{
    /// <summary>
    /// One UI thread for all tests, as the program has: the tests hand work to it and wait for what the program's
    /// workers and docks do.
    /// </summary>
    internal static class Ui
    {
        private static Form _host;

        static Ui()
        {
            var ready = new ManualResetEventSlim();
            Form host = null;
            var thread = new Thread(() =>
            {
                host = new Form();
                var handle = host.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            _host = host;
        }

        public static void Run(Action action)
        {
            _host.Invoke(action);
        }

        /// <summary>
        /// Hands the action to the UI thread without waiting, for what opens a modal window.
        /// </summary>
        public static void Post(Action action)
        {
            _host.BeginInvoke(action);
        }

        public static T Get<T>(Func<T> func)
        {
            return (T)_host.Invoke(func);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!Get(condition))
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("The program did not get there in time.");
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Creates and shows the main window as Program.Main does.
        /// </summary>
        public static Form1 StartProgram()
        {
            Run(() =>
            {
                Program.main = new Form1();
                Program.main.Show();
            });
            return Program.main;
        }

        /// <summary>
        /// Answers the open Save As dialog with the path, as a user types it and presses Save.
        /// </summary>
        public static void SaveAs(string path)
        {
            WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Save As"));
            Run(() =>
            {
                var controls = Descendants(Application.OpenForms.Cast<Form>().First(f => f.Text == "Save As")).ToList();
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
        }

        /// <summary>
        /// Presses the open message box's first button, as a user does, and returns its text.
        /// </summary>
        public static string CloseMessageBox()
        {
            Func<Form> box = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            WaitFor(() => box() != null && Field<bool>(box(), "buttons_placed"));
            return Get(() =>
            {
                var open = box();
                open.BeginInvoke((MethodInvoker)Field<Button[]>(open, "buttons")[0].PerformClick);
                return Field<string>(open, "msgbox_text");
            });
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(owner, args);
        }

        public static void Click(object owner, string name)
        {
            Run(() =>
            {
                var item = Field<object>(owner, name);
                var button = item as ToolStripItem;
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    ((Button)item).PerformClick();
                }
            });
        }
    }
}
