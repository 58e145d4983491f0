/*
 * Runs the configuration tool's forms under xUnit. RunClosingBox starts code while a 100 ms Forms
 * timer records each open form's caption, then closes the About box and keeps its message. Tests
 * check the About text, the splash contents and the entry point's order of forms. A last test
 * registers handlers in a child AppDomain and checks the order they run in when it unloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SinkConfigTool;
using Xunit;

// Windows Forms under Mono wants one thread at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ConfigToolTests
{
  const string Caption = "ADK Configuration Tool";

  // Runs start while a Forms timer notes the caption of each form it finds
  // open and closes the About box, keeping the box's message.
  static List<string>
  RunClosingBox (Action start, out string message)
  {
    List<string> seen = new List<string> ();
    string text = null;

    using (Timer timer = new Timer ())
    {
      timer.Interval = 100;
      timer.Tick += delegate
      {
        // The open forms are copied first, because closing one changes Application.OpenForms
        // during the loop.
        foreach (Form form in Application.OpenForms.Cast<Form> ().ToList ())
        {
          // A form that stays open across many ticks is recorded only once in a row.
          if (seen.LastOrDefault () != form.Text)
            seen.Add (form.Text);
          if (form.Text != Caption)
            continue;
          // Mono's MessageBox form keeps its message in this field.
          text = (string)form.GetType ().GetField ("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (form);
          form.Close ();
        }
      };
      timer.Start ();
      start ();
    }
    // Stays null if no form with the caption ever opened.
    message = text;
    return seen;
  }

  [Fact]
  public void
  AboutDialogShowsVersionAndBuildTime ()
  {
    string message;

    List<string> seen = RunClosingBox (() => new SCT_AboutDialog (), out message);

    Assert.Equal (new[] { Caption }, seen);
    Assert.Contains ("adk44_release_3082216", message);
    Assert.Contains (SCT_BuildTime.Timestamp.BuildAt.ToString (), message);
  }

  [Fact]
  public void
  SplashLoadsItsPictureAndIcon ()
  {
    using (SCT_Splash splash = new SCT_Splash ())
    {
      Assert.NotNull (splash.Icon);
      Assert.NotNull (splash.Controls.OfType<PictureBox> ().Single ().Image);
      Assert.Equal ("Configuration Tool", splash.Controls.OfType<Label> ().Single ().Text);
    }
  }

  [Fact]
  public void
  ProgramShowsSplashThenAboutBoxAndReturns ()
  {
    string message;
    // Main is static and takes no arguments, so it is invoked with null for both.
    MethodInfo main = typeof (SCT_Splash).Assembly.EntryPoint;

    List<string> seen = RunClosingBox (() => main.Invoke (null, null), out message);

    Assert.Equal (new[] { "SCT_Splash", Caption }, seen);
  }

  static void
  RegisterHandlers ()
  {
    // The child domain reads the parent reference stored by the test before the callback.
    AppDomain parent = (AppDomain)AppDomain.CurrentDomain.GetData ("parent");

    // Before the first append, "ran" holds null, which concatenates as empty, so the result is
    // "first ".
    foreach (string name in new[] { "first", "second", "third" })
      RuntimeSupport.ModuleUninitializer._ModuleUninitializer.AddHandler (
        delegate { parent.SetData ("ran", parent.GetData ("ran") + name + " "); });
  }

  [Fact]
  public void
  ModuleUninitializerRunsHandlersNewestFirstOnUnload ()
  {
    AppDomain child = AppDomain.CreateDomain ("child", null, AppDomain.CurrentDomain.SetupInformation);

    child.SetData ("parent", AppDomain.CurrentDomain);
    // The callback runs inside the child, so Unload fires the handlers there.
    child.DoCallBack (RegisterHandlers);
    AppDomain.Unload (child);

    // Handlers run newest first.
    Assert.Equal ("third second first ", AppDomain.CurrentDomain.GetData ("ran"));
  }
}
