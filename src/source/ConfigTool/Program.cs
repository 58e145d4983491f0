using System;
using System.Windows.Forms;

namespace SinkConfigTool
{
  static class Program
  {
    [STAThread]
    static void
    Main ()
    {
      SCT_Splash splash = new SCT_Splash ();

      using (Timer timer = new Timer ())
      {
        // The splash has nothing to wait for: close it after two seconds.
        timer.Interval = 2000;
        timer.Tick += delegate { timer.Stop (); splash.Close (); };
        timer.Start ();
        Application.Run (splash);
      }

      // The constructor shows the About box itself; Main returns once it closes.
      new SCT_AboutDialog ();
    }
  }
}
