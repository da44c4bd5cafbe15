/*
 * Shows a fixed-size about dialog. The constructor builds the designer layout, registers the form
 * for localization, swaps in an embedded picture, attaches a tooltip to that picture showing the
 * webLink string, and fills the version label from attributes of the executing assembly. Clicking
 * the picture starts a browser process on webLink, and OK closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Api
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.TextBox descriptionText;
		private System.Windows.Forms.Label warningText;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.Container components = null;

		string webLink = "http://www.vendor-site.example/";

		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
    
            // Runs after InitializeComponent so the controls it may localize already exist.
            Localization.AddLocalizableForm(this);
    
            // Replaces the image that InitializeComponent loaded from the form's resources with a
            // bitmap embedded under this resource name.
            pictureBox1.Image    = General.GetBitmapFromResource("Garletor.MultiTerm.Convert.Api.Resource.HelpAbout.png");

            // Delays are in milliseconds: the tip appears after 1 s, stays 5 s and reappears after
            // 0.5 s; ShowAlways shows it even when the form is inactive.
            ToolTip myToolTip    = new ToolTip();
            myToolTip.AutoPopDelay	= 5000;
            myToolTip.InitialDelay	= 1000;
            myToolTip.ReshowDelay	= 500;
            myToolTip.ShowAlways	= true;
            myToolTip.SetToolTip(this.pictureBox1,webLink);

			// Runs last, so the product and version text overwrites anything the designer or
			// localization put in versionLabel.
			ReadInfo();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.okButton = new System.Windows.Forms.Button();
			this.warningText = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.descriptionText = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(166, 301);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
			this.groupBox1.Size = new System.Drawing.Size(400, 2);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(486, 379);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(80, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// warningText
			// 
			this.warningText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.warningText.Location = new System.Drawing.Point(170, 314);
			this.warningText.Name = "warningText";
			this.warningText.Size = new System.Drawing.Size(388, 59);
			this.warningText.TabIndex = 2;
			this.warningText.Text = resources.GetString("warningText.Text");
			// 
			// versionLabel
			// 
			this.versionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.versionLabel.Location = new System.Drawing.Point(170, 15);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(396, 47);
			this.versionLabel.TabIndex = 5;
			this.versionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// 
			// descriptionText
			// 
			this.descriptionText.BackColor = System.Drawing.SystemColors.Window;
			this.descriptionText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.descriptionText.Location = new System.Drawing.Point(173, 65);
			this.descriptionText.Multiline = true;
			this.descriptionText.Name = "descriptionText";
			this.descriptionText.ReadOnly = true;
			this.descriptionText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.descriptionText.Size = new System.Drawing.Size(393, 191);
			this.descriptionText.TabIndex = 6;
			this.descriptionText.Text = "This is a component of MultiTerm iX.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(7, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(153, 389);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click_1);
			// 
			// About
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(575, 408);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.descriptionText);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.warningText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About MultiTerm Convert";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void pictureBox1_Click_1(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("iexplore.exe", webLink);
		}

		private void ReadInfo()
		{
			System.Reflection.Assembly  oAssembly    = System.Reflection.Assembly.GetExecutingAssembly();
			Object[]                    aoAttributes = oAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute),true);
            System.Reflection.AssemblyName sName = oAssembly.GetName();
            System.Reflection.AssemblyFileVersionAttribute oVersion = oAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute),true)[0] as System.Reflection.AssemblyFileVersionAttribute;
            Object[] aoCopyrightAttributes = oAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute),true);

            this.versionLabel.Text = ((System.Reflection.AssemblyProductAttribute)aoAttributes[0]).Product + " - " + oVersion.Version + "\n\n" + Garletor.MultiTerm.Convert.Utility.General.GetStringFromResource("Garletor.MultiTerm.Convert.Api.Resource.Strings","copyrightText");

		}


	}
}
