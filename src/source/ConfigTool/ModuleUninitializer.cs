using System;
using System.Collections;

namespace RuntimeSupport
{
  internal class ModuleUninitializer : Stack
  {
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
      SingleDomnUnloadEvenHanlder = 
            new EventHandler (SingletonDomainUnload);

      AppDomain.CurrentDomain.DomainUnload += SingleDomnUnloadEvenHanlder;
      AppDomain.CurrentDomain.ProcessExit  += SingleDomnUnloadEvenHanlder;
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
          while (E.MoveNext ())
          {
            EventHandler event_Renamed = (EventHandler)E.Current;
            object    obj = source;
            EventArgs arguments_2 = arguments;
            event_Renamed.Invoke (obj, arguments_2);
          }
        }
        finally
        {
          System.Collections.IEnumerator
          enm = E;
          System.IDisposable  
          Enmtr = enm as System.IDisposable;
          if (Enmtr != null)
            Enmtr.Dispose ();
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
