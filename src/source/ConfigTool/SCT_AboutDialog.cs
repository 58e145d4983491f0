/*
 * Constructing an instance immediately shows a message box with a fixed version string and the
 * build time taken from SCT_BuildTime.Timestamp.
 */
using System;
using System.Windows.Forms;

class SCT_AboutDialog
{
  public SCT_AboutDialog ()
  {
    String Version = null;

    Version = "adk44_release_3082216";

    DisplayVersion (Version);
  }

  private string GetBuildDateTime ()
  {
    DateTime buildAt = SCT_BuildTime.Timestamp.BuildAt;
    // DateTime.ToString uses the current culture's format, so the date layout shown depends on the
    // machine.
    return "\n\nBuilt:\n" + buildAt.ToString ();
  }

  private void DisplayVersion (string Version)
  {
    string dateTime = GetBuildDateTime ();

    MessageBox.Show ("Version:\n" + Version + dateTime + "\n\n",
                     "ADK Configuration Tool",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
  }
}
