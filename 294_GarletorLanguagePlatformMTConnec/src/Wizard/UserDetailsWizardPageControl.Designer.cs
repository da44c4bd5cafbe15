namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
	partial class UserDetailsWizardPageControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDetailsWizardPageControl));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard.DoubleBufferedTableLayoutPanel(this.components);
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.linkLabel_Pleasewait = new System.Windows.Forms.LinkLabel();
			this.label_FirstName = new System.Windows.Forms.LinkLabel();
			this.textBox_FirstName = new System.Windows.Forms.TextBox();
			this.label_TimeZone = new System.Windows.Forms.LinkLabel();
			this.label_EmailAddress = new System.Windows.Forms.LinkLabel();
			this.label_LastName = new System.Windows.Forms.LinkLabel();
			this.textBox_LastName = new System.Windows.Forms.TextBox();
			this.textBox_EmailAddress = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel2 = new Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard.DoubleBufferedTableLayoutPanel(this.components);
			this.linkLabel_ReadTandCs = new System.Windows.Forms.LinkLabel();
			this.linkLabel_ChangeDetails = new System.Windows.Forms.LinkLabel();
			this.linkLabel_ResendEmail = new System.Windows.Forms.LinkLabel();
			this.linkLabel_TestConnection = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider1.SetIconPadding(this.checkBox1, ((int)(resources.GetObject("checkBox1.IconPadding"))));
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = false;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.label_FirstName, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.textBox_FirstName, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.label_TimeZone, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.label_EmailAddress, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.label_LastName, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.textBox_LastName, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.textBox_EmailAddress, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.comboBox1, 2, 5);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 2, 10);
			this.tableLayoutPanel1.Controls.Add(this.linkLabel_ChangeDetails, 2, 7);
			this.tableLayoutPanel1.Controls.Add(this.linkLabel_ResendEmail, 2, 8);
			this.tableLayoutPanel1.Controls.Add(this.linkLabel_TestConnection, 2, 9);
			this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.TabStop = true;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.progressBar1, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.linkLabel_Pleasewait, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.MarqueeAnimationSpeed = 50;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Step = 1;
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.Value = 100;
			// 
			// linkLabel_Pleasewait
			// 
			resources.ApplyResources(this.linkLabel_Pleasewait, "linkLabel_Pleasewait");
			this.linkLabel_Pleasewait.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkLabel_Pleasewait.LinkColor = System.Drawing.Color.Black;
			this.linkLabel_Pleasewait.Name = "linkLabel_Pleasewait";
			this.linkLabel_Pleasewait.TabStop = true;
			// 
			// label_FirstName
			// 
			resources.ApplyResources(this.label_FirstName, "label_FirstName");
			this.label_FirstName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label_FirstName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.label_FirstName.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_FirstName.Name = "label_FirstName";
			// 
			// textBox_FirstName
			// 
			resources.ApplyResources(this.textBox_FirstName, "textBox_FirstName");
			this.textBox_FirstName.Name = "textBox_FirstName";
			// 
			// label_TimeZone
			// 
			resources.ApplyResources(this.label_TimeZone, "label_TimeZone");
			this.label_TimeZone.BackColor = System.Drawing.Color.Transparent;
			this.label_TimeZone.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label_TimeZone.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.label_TimeZone.LinkColor = System.Drawing.Color.Black;
			this.label_TimeZone.Name = "label_TimeZone";
			// 
			// label_EmailAddress
			// 
			resources.ApplyResources(this.label_EmailAddress, "label_EmailAddress");
			this.label_EmailAddress.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.label_EmailAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label_EmailAddress.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.label_EmailAddress.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_EmailAddress.Name = "label_EmailAddress";
			// 
			// label_LastName
			// 
			resources.ApplyResources(this.label_LastName, "label_LastName");
			this.label_LastName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label_LastName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.label_LastName.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label_LastName.Name = "label_LastName";
			// 
			// textBox_LastName
			// 
			resources.ApplyResources(this.textBox_LastName, "textBox_LastName");
			this.textBox_LastName.Name = "textBox_LastName";
			// 
			// textBox_EmailAddress
			// 
			resources.ApplyResources(this.textBox_EmailAddress, "textBox_EmailAddress");
			this.textBox_EmailAddress.Name = "textBox_EmailAddress";
			// 
			// comboBox1
			// 
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Name = "comboBox1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
			this.tableLayoutPanel2.Controls.Add(this.checkBox1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.linkLabel_ReadTandCs, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// linkLabel_ReadTandCs
			// 
			resources.ApplyResources(this.linkLabel_ReadTandCs, "linkLabel_ReadTandCs");
			this.linkLabel_ReadTandCs.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel_ReadTandCs.Name = "linkLabel_ReadTandCs";
			this.linkLabel_ReadTandCs.TabStop = true;
			this.linkLabel_ReadTandCs.UseCompatibleTextRendering = true;
			this.linkLabel_ReadTandCs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ReadTandCs_LinkClicked);
			// 
			// linkLabel_ChangeDetails
			// 
			resources.ApplyResources(this.linkLabel_ChangeDetails, "linkLabel_ChangeDetails");
			this.linkLabel_ChangeDetails.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel_ChangeDetails.Name = "linkLabel_ChangeDetails";
			this.linkLabel_ChangeDetails.TabStop = true;
			this.linkLabel_ChangeDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ChangeDetails_LinkClicked);
			// 
			// linkLabel_ResendEmail
			// 
			resources.ApplyResources(this.linkLabel_ResendEmail, "linkLabel_ResendEmail");
			this.linkLabel_ResendEmail.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel_ResendEmail.Name = "linkLabel_ResendEmail";
			this.linkLabel_ResendEmail.TabStop = true;
			this.linkLabel_ResendEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ResendEmail_LinkClicked);
			// 
			// linkLabel_TestConnection
			// 
			resources.ApplyResources(this.linkLabel_TestConnection, "linkLabel_TestConnection");
			this.linkLabel_TestConnection.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel_TestConnection.Name = "linkLabel_TestConnection";
			this.linkLabel_TestConnection.TabStop = true;
			this.linkLabel_TestConnection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_TestConnection_LinkClicked);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.tableLayoutPanel1.SetColumnSpan(this.pictureBox1, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// UserDetailsWizardPageControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "UserDetailsWizardPageControl";
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DoubleBufferedTableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TextBox textBox_FirstName;
		private System.Windows.Forms.LinkLabel label_TimeZone;
		private System.Windows.Forms.TextBox textBox_LastName;
		private System.Windows.Forms.TextBox textBox_EmailAddress;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.LinkLabel linkLabel_ReadTandCs;
		private DoubleBufferedTableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.LinkLabel label_FirstName;
		private System.Windows.Forms.LinkLabel label_EmailAddress;
		private System.Windows.Forms.LinkLabel label_LastName;
		private System.Windows.Forms.LinkLabel linkLabel_ChangeDetails;
		private System.Windows.Forms.LinkLabel linkLabel_ResendEmail;
		private System.Windows.Forms.LinkLabel linkLabel_TestConnection;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.LinkLabel linkLabel_Pleasewait;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
