/*
 * Defines a borderless, topmost splash form centred on screen, with a resource image filling the
 * client area and a caption label over it. The constructor builds the controls through
 * InitializeComponent and disposes the form if that throws. Disposal releases the components
 * container before disposing the base form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SinkConfigTool
{
  public class SCT_Splash : Form
  {
    Label    configTool;
    PictureBox SCT_Splash_Image;
    Container components = null;
    public SCT_Splash ()
    {
      bool 
      InitComplt = false;
      try
      {
        this.InitializeComponent ();

        InitComplt = true;
      }
      finally
      {
        // InitComplt stays false if InitializeComponent throws, so the partly built form is
        // disposed before the exception leaves the constructor.
        if (! InitComplt)
          base.Dispose (true);
      }
    }

    void 
    DisposeComponents ()
    {
      if (this.components != null)
        this.components.Dispose ();
    }

    void
    InitializeComponent ()
    {
      // Resources are looked up under the SCT_Splash type, so the keys used below for the image
      // and icon must match entries in this form's resource file.
      System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager (typeof (SCT_Splash));
      this.configTool = new System.Windows.Forms.Label ();
      this.SCT_Splash_Image = new System.Windows.Forms.PictureBox ();
      ((System.ComponentModel.ISupportInitialize)(this.SCT_Splash_Image)).BeginInit ();
      // Layout is suspended while properties are set and resumed at the end, so the form lays out
      // once instead of after each change.
      this.SuspendLayout ();
      //
      // configTool
      //
      this.configTool.AutoSize = true;
      this.configTool.Font = new System.Drawing.Font ("Calibri", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      // At 204,244 inside the 462x332 client area, the label sits on the lower part of the image.
      this.configTool.Location = new System.Drawing.Point (204, 244);
      this.configTool.Name = "configTool";
      this.configTool.Size = new System.Drawing.Size (170, 26);
      this.configTool.TabIndex = 0;
      this.configTool.Text = "Configuration Tool";
      this.configTool.UseWaitCursor = true;
      this.configTool.Click += new System.EventHandler (this.configTool_Click);
      //
      // SCT_Splash_Image
      //
      this.SCT_Splash_Image.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SCT_Splash_Image.Image = ((System.Drawing.Image)(resources.GetObject ("SCT_Splash_Image.Image")));
      this.SCT_Splash_Image.Location = new System.Drawing.Point (0, 0);
      this.SCT_Splash_Image.Name = "SCT_Splash_Image";
      this.SCT_Splash_Image.Size = new System.Drawing.Size (462, 332);
      this.SCT_Splash_Image.TabIndex = 1;
      this.SCT_Splash_Image.TabStop = false;
      this.SCT_Splash_Image.UseWaitCursor = true;
      //
      // SCT_Splash
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size (462, 332);
      // The label is added first, so it has the lower index in the control collection and is drawn
      // in front of the docked image that fills the area behind it.
      this.Controls.Add (this.configTool);
      this.Controls.Add (this.SCT_Splash_Image);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SCT_Splash";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "SCT_Splash";
      this.TopMost = true;
      // Setting the wait cursor on the form and both controls shows it anywhere over the splash.
      this.UseWaitCursor = true;
      ((System.ComponentModel.ISupportInitialize)(this.SCT_Splash_Image)).EndInit ();
      // Passing false skips the pending layout; the explicit PerformLayout then runs a single
      // pass.
      this.ResumeLayout (false);
      this.PerformLayout ();
    }

    void
    configTool_Click (object sender, EventArgs e)
    {

    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void
    Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      // The true path comes from an explicit Dispose and also releases the components container.
      // The finally block makes sure base disposal still runs if that release throws. The false
      // path only reaches the base class.
      if (disposing)
      {
        try
        {
          this.DisposeComponents ();
        }
        finally
        {
          base.Dispose (true);
        }
      }
      else
        base.Dispose (false);
    }
  }
}
