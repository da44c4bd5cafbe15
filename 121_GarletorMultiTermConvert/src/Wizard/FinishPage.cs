/*
 * Provides the last wizard page, a picture-style completion screen. Clicking Finish writes the
 * conversion log through the wizard.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Compression;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Last Page in the MultiTerm Convert Wizard, showing the results 
	/// of the conversion.
	/// </summary>
  [HelpAttribute(113, "MTConvertWizard_Completing")]

  public class FinishPage : WizardPage
  {
    private System.Windows.Forms.Label subTitle;
    private System.Windows.Forms.Label bodyText;
	  private System.ComponentModel.Container components = null;
    
    public FinishPage()
    {
      InitializeComponent();
      Localization.AddLocalizableForm(this);
    }

    public override void Init()
    {
      base.Init ();
      // Uses picture style with a side bitmap from an embedded resource, the same one IntroPage
      // loads.
      Style = (int)WizardPageStyle.Picture;
      Bitmap sideBitmap = General.GetBitmapFromResource("Garletor.MultiTerm.Convert.Api.Resource.key_visual.BMP");
      SideImage = sideBitmap;
    }

    public override void OnShow()
    {
      base.OnShow ();
      // Next stays visible but disabled. Back is enabled only when the process host's style is
      // NoProcess.
      WizardController.ShowButtons(WizardButtons.Back|WizardButtons.Finish|WizardButtons.Next|WizardButtons.Help, true);
      WizardController.EnableButtons(WizardButtons.Next, false);
      ConversionWizard wizard = (ConversionWizard)WizardController;
      WizardController.EnableButtons(WizardButtons.Back, wizard.ProcessHost.ProcessStyle == Api.ProcessStyles.NoProcess);
    }

    /// <summary>
    /// Writes the log and always lets the wizard finish. WriteLog itself ignores errors when saving
    /// the file.
    /// </summary>
    public override bool OnFinish()
    {
      ConversionWizard wizard = (ConversionWizard)WizardController;
      wizard.WriteLog();
      return true;
    }

    protected override void Dispose( bool disposing )
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose (disposing);
    }

	#region Designer generated code
	private void InitializeComponent()
	{
      this.subTitle = new System.Windows.Forms.Label();
      this.bodyText = new System.Windows.Forms.Label();
      this.SuspendLayout();
      this.subTitle.BackColor = System.Drawing.Color.Transparent;
      this.subTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.subTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.subTitle.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.subTitle.Location = new System.Drawing.Point(7, 14);
      this.subTitle.Name = "subTitle";
      this.subTitle.Size = new System.Drawing.Size(298, 58);
      this.subTitle.TabIndex = 0;
      this.subTitle.Text = "Conversion Wizard Finished";
      this.bodyText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bodyText.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.bodyText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.bodyText.Location = new System.Drawing.Point(7, 72);
      this.bodyText.Name = "bodyText";
      this.bodyText.Size = new System.Drawing.Size(298, 206);
      this.bodyText.TabIndex = 1;
      this.bodyText.Text = "You successfully bla bla bla";
      this.BackColor = System.Drawing.Color.White;
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.bodyText,
                                                                  this.subTitle});
      this.DockPadding.Bottom = 7;
      this.DockPadding.Left = 7;
      this.DockPadding.Right = 7;
      this.DockPadding.Top = 14;
      this.Name = "FinishPage";
      this.Size = new System.Drawing.Size(312, 285);
      this.ResumeLayout(false);
    }
		#endregion
	}
}
