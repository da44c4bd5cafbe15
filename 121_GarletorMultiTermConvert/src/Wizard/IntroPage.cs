/*
 * Provides the first wizard page, a picture-style welcome screen with Back disabled and hidden,
 * since it is first in the page order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Compression;
using Garletor.MultiTerm.Convert.Utility;


namespace Garletor.MultiTerm.Convert.Wizard
{
  [HelpAttribute(101, "MTConvertWizard_Welcome")]
  public class IntroPage : WizardPage
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private Container components = null;
    public IntroPage()
    {
      InitializeComponent();
      Localization.AddLocalizableForm(this);
    }

    public override void Init()
    {
      base.Init ();
      // Style and side bitmap are set after base.Init, using the same embedded resource as
      // FinishPage.
      Style = (int)WizardPageStyle.Picture;
      Bitmap sideBitmap = General.GetBitmapFromResource("Garletor.MultiTerm.Convert.Api.Resource.key_visual.BMP");
      SideImage = sideBitmap;
    }

    public override void OnShow()
    {
      base.OnShow ();
      // Back is both disabled and hidden here. Later pages show their buttons again as needed, as
      // FinishPage does with ShowButtons.
      WizardController.EnableButtons(WizardButtons.Back, false);
      WizardController.ShowButtons(WizardButtons.Back, false);
    }

    protected override void Dispose( bool disposing )
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose (disposing);
    }

	  #region Designer generated code
	private void InitializeComponent()
	{
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Dock = System.Windows.Forms.DockStyle.Top;
      this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label1.Location = new System.Drawing.Point(7, 14);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(298, 58);
      this.label1.TabIndex = 0;
      this.label1.Text = "Welcome to the Conversion Wizard";
      this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label2.Location = new System.Drawing.Point(7, 72);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(298, 206);
      this.label2.TabIndex = 1;
      this.label2.Text = "Here are the steps which will help you to...";
      this.BackColor = System.Drawing.Color.White;
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.label2,
                                                                  this.label1});
      this.DockPadding.Bottom = 7;
      this.DockPadding.Left = 7;
      this.DockPadding.Right = 7;
      this.DockPadding.Top = 14;
      this.Name = "IntroPage";
      this.Size = new System.Drawing.Size(312, 285);
      this.ResumeLayout(false);

    }
		#endregion
	}
}
