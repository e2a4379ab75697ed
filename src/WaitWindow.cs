using System;
using System.Collections.Generic;

namespace sollavex
{
    /// <summary>
    /// Runs a worker method while a modal wait window shows its progress, and returns the worker's result.
    /// </summary>
    public class WaitWindow
    {
        public delegate void MethodInvoker<T>(T parameter1);

        /// <summary>
        /// The method the wait window runs once it is shown; the sender is the WaitWindowGui.
        /// </summary>
        public EventHandler<WaitWindowEventArgs> WorkerMethod;

        public List<object> Args = new List<object>();

        public static object Show(EventHandler<WaitWindowEventArgs> workerMethod)
        {
            return Show(workerMethod, null);
        }

        public static object Show(EventHandler<WaitWindowEventArgs> workerMethod, string message)
        {
            var window = new WaitWindow { WorkerMethod = workerMethod };
            using (var gui = new WaitWindowGui(window))
            {
                if (message != null)
                {
                    gui.SetMessage(message);
                }
                gui.ShowDialog();
                if (gui.Error != null)
                {
                    throw gui.Error;
                }
                return gui.Result;
            }
        }
    }
}
