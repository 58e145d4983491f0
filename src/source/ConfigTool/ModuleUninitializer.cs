/*
 * Keeps one shared stack of event handlers that are run when the application domain unloads or the
 * process exits. The static constructor creates the lock and then the single instance, and the
 * instance constructor subscribes the run method to both events. AddHandler pushes a handler under
 * the lock. At either event, SingletonDomainUnload takes the same lock and invokes each stored
 * handler with the event's source and arguments.
 */
using System;
using System.Collections;

namespace RuntimeSupport
{
  internal class ModuleUninitializer : Stack
  {
    /// <summary>
    /// This lock guards the stack in both AddHandler and SingletonDomainUnload. It is assigned
    /// before the singleton is built, so it is set before anything can lock on it.
    /// </summary>
    static Object     @lock;
    internal static ModuleUninitializer _ModuleUninitializer;
    [ System.Security.SecuritySafeCritical ]
    internal void
    AddHandler (EventHandler handler)
    {
      bool    LockWasTaken = false;

      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions ();
      try
      {
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions ();
        // The ref overload sets LockWasTaken only once the lock is held, so the finally block
        // releases the lock only when it was actually acquired.
        System.Threading.Monitor.Enter (ModuleUninitializer.@lock, ref LockWasTaken);
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate (handler);
        this.Push (handler);
      }
      finally
      {
        if (LockWasTaken)
          System.Threading.Monitor.Exit (ModuleUninitializer.@lock);
      }
    }

    [ System.Security.SecurityCritical ]
    static ModuleUninitializer ()
        {
      ModuleUninitializer.@lock = new Object ();
      ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer ();
        }
    [ System.Security.SecuritySafeCritical ]
    ModuleUninitializer ()
    {
      EventHandler 
      SingletonDomainUnloadHandler = 
            new EventHandler (SingletonDomainUnload);

      // One handler serves both events, so each event that is raised runs every stored handler.
      AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnloadHandler;
      AppDomain.CurrentDomain.ProcessExit  += SingletonDomainUnloadHandler;
    }

    [ System.Security.SecurityCritical ]
    [ System.Runtime.ConstrainedExecution.PrePrepareMethod ]
    void
    SingletonDomainUnload (Object source, EventArgs arguments)
    {
      System.Collections.IEnumerator
      E;

      bool    LockWasTaken = false;
      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions ();
      try
      {
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions ();
        System.Threading.Monitor.Enter (ModuleUninitializer.@lock, ref LockWasTaken);
        E = this.GetEnumerator ();
        try
        {
          // Stack enumeration starts at the most recently pushed item, so handlers run in reverse
          // order of registration: if A is added and then B, B runs first and then A. If a handler
          // throws, the loop stops, the rest are skipped, and the exception propagates after the
          // enumerator is disposed and the lock is released.
          while (E.MoveNext ())
          {
            EventHandler handler = (EventHandler)E.Current;
            handler.Invoke (source, arguments);
          }
        }
        finally
        {
          System.IDisposable  
          disposable = E as System.IDisposable;
          if (disposable != null)
            disposable.Dispose ();
        }
      }
      finally
      {
        if (LockWasTaken)
          System.Threading.Monitor.Exit (ModuleUninitializer.@lock);
      }
    }
  }
}
