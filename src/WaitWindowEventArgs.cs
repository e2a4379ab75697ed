using System;
using System.Collections.Generic;

namespace sollavex
{
   /// <summary>
   /// The WaitWindow event
   /// </summary>
   public class WaitWindowEventArgs : EventArgs
   {
      /// <summary>
      /// The arguments that you want pass to worker method.
      /// </summary>
      private readonly List<object> _Arguments;
      /// <summary>
      /// A referance to the WaitWindow which fires the event.
      /// </summary>
      private readonly WaitWindow _Window;

      /// <summary>
      /// Creates a new instace of WaitWindowEvent with the given windows and parameters.
      /// </summary>
      public WaitWindowEventArgs(WaitWindow window, List<object> args)
      {
         // The window that raised the event, as the worker's sender reference.
         _Window = window;
         // The list is stored as passed, without a copy, so later changes by the caller are
         // visible to the worker.
         _Arguments = args;
      }

      /// <summary>
      /// return WaitWindow object
      /// </summary>
      public WaitWindow Window => _Window;

      /// <summary>
      /// Returns the Arugment list
      /// </summary>
      public List<object> Arguments => _Arguments;
      /// <summary>
      /// Result from worker. return this object
      /// </summary>
      public object Result { get; set; }
   }
}
