/*
 * Lets the user either start a new conversion session or load an existing session file. A new
 * session can optionally be saved to a named file. A loaded session can be edited or processed.
 * Every control event calls EnableControls, which greys out the branch that is not selected and
 * enables the wizard's Next button only when a usable path is present. OnNext copies the choice
 * into the shared wizard definition. When the existing-session path has changed, OnNext first
 * checks that the file exists and keeps the user on the page if it does not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Wizard page to start a new conversion session or load an existing one.
	/// </summary>
	[Help(HelpId.conversionSession, "MTConvertWizard_ConversionSession")]
	internal class OptionPage : WizardPage
	{
		private System.Windows.Forms.Button existingBrowseButton;
		private System.Windows.Forms.TextBox existingSettingsText;
		/// <summary>
		/// editRadio and newRadio sit directly on the page, so they form one exclusive group; the
		/// two session radios inside groupBox1 form a separate group.
		/// </summary>
		private System.Windows.Forms.RadioButton editRadio;
		private System.Windows.Forms.RadioButton newRadio;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton processSessionRadio;
		private System.Windows.Forms.RadioButton editSessionRadio;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox saveSessionCheck;
		private System.Windows.Forms.Button settingsBrowseButton;
		private System.Windows.Forms.TextBox settingsText;

		private ConversionWizard wizard;



		/// <summary>
		/// Initzalize the components in the form
		/// </summary>
		public OptionPage() : base()
		{
			InitializeComponent();
			Localization.AddLocalizableForm(this);
			// Preselects the edit option for a loaded session; no handler is wired to
			// editSessionRadio, so this sets state without side effects.
			editSessionRadio.Checked = true;

		}

		/// <summary>
		/// Initialize the dialog values
		/// </summary>
		public override void Init()
		{
			base.Init ();
			// Must come before InitControls: checking newRadio there raises
			// newRadio_CheckedChanged, and its EnableControls call reads this field.
			this.wizard = (ConversionWizard)WizardController;
			InitControls();
		}

		/// <summary>
		/// Show the page
		/// </summary>
		public override void OnShow()
		{
			base.OnShow ();
			EnableControls();
		}

		/// <summary>
		/// Select the next page
		/// </summary>
		/// <returns></returns>
		public override bool OnNext()
		{
			//get the session for processes
			wizard.ProcessHost.ProcessStyle = ProcessStyles.PerformProcess;
			// The save flag is reset each time, and a new session also clears the file name and
			// load flag, so a choice made on an earlier pass through this page does not carry over.
			if (newRadio.Checked)
			{
				wizard.Definition.SessionFileName = null;
				wizard.Definition.LoadFromSession = false;
			}
			wizard.Definition.SaveSession = false;
			if (newRadio.Checked && saveSessionCheck.Checked)
			{
				wizard.Definition.SessionFileName = settingsText.Text;
				wizard.Definition.LoadFromSession = false;
				wizard.Definition.SaveSession = true;
			}
			if (editRadio.Checked)
			{
				// For a loaded session, choosing Edit session sets SaveSession to true and
				// choosing Process session leaves it false.
				wizard.Definition.SaveSession = editSessionRadio.Checked;
				// The file is reloaded only when the path differs from the one already in the
				// definition, so going Back and then Next with the same path keeps the values
				// already loaded.
				if (wizard.Definition.SessionFileName != existingSettingsText.Text)
				{
					wizard.Definition.SessionFileName = existingSettingsText.Text;

					if ( (wizard.Definition.SessionFileName == null) || (!System.IO.File.Exists (wizard.Definition.SessionFileName) ))
					{
						// Clearing the name makes the next attempt compare unequal again, so the
						// same path is checked once more rather than accepted.
						wizard.Definition.SessionFileName = null;
						MessageBox.Show(Localization.GetString("sessionNotExists"), wizard.Title);
						// Returning false keeps the wizard on this page.
						return false;
					}
					wizard.Definition.LoadFromSession = true;
					wizard.LoadSession();
				}
			}
			return true;
		}

		private void InitializeComponent()
		{
			this.existingBrowseButton = new System.Windows.Forms.Button();
			this.existingSettingsText = new System.Windows.Forms.TextBox();
			this.editRadio = new System.Windows.Forms.RadioButton();
			this.newRadio = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.processSessionRadio = new System.Windows.Forms.RadioButton();
			this.editSessionRadio = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.settingsBrowseButton = new System.Windows.Forms.Button();
			this.settingsText = new System.Windows.Forms.TextBox();
			this.saveSessionCheck = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// existingBrowseButton
			// 
			this.existingBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.existingBrowseButton.Location = new System.Drawing.Point(464, 160);
			this.existingBrowseButton.Name = "existingBrowseButton";
			this.existingBrowseButton.Size = new System.Drawing.Size(100, 23);
			this.existingBrowseButton.TabIndex = 14;
			this.existingBrowseButton.Text = "B&rowse";
			this.existingBrowseButton.Click += new System.EventHandler(this.existingBrowseButton_Click);
			// 
			// existingSettingsText
			// 
			this.existingSettingsText.Location = new System.Drawing.Point(32, 160);
			this.existingSettingsText.Name = "existingSettingsText";
			this.existingSettingsText.Size = new System.Drawing.Size(424, 20);
			this.existingSettingsText.TabIndex = 13;
			this.existingSettingsText.Text = "";
			this.existingSettingsText.TextChanged += new System.EventHandler(this.settingsText_TextChanged);
			// 
			// editRadio
			// 
			this.editRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.editRadio.Location = new System.Drawing.Point(16, 136);
			this.editRadio.Name = "editRadio";
			this.editRadio.Size = new System.Drawing.Size(432, 24);
			this.editRadio.TabIndex = 12;
			this.editRadio.Text = "&Load existing conversion session:";
			this.editRadio.CheckedChanged += new System.EventHandler(this.editRadio_CheckedChanged);
			// 
			// newRadio
			// 
			this.newRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.newRadio.Location = new System.Drawing.Point(16, 16);
			this.newRadio.Name = "newRadio";
			this.newRadio.Size = new System.Drawing.Size(528, 24);
			this.newRadio.TabIndex = 9;
			this.newRadio.Text = "N&ew conversion session:";
			this.newRadio.CheckedChanged += new System.EventHandler(this.newRadio_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.processSessionRadio,
																					this.editSessionRadio});
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(32, 192);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(304, 72);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// processSessionRadio
			// 
			this.processSessionRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.processSessionRadio.Location = new System.Drawing.Point(16, 40);
			this.processSessionRadio.Name = "processSessionRadio";
			this.processSessionRadio.Size = new System.Drawing.Size(280, 24);
			this.processSessionRadio.TabIndex = 18;
			this.processSessionRadio.Text = "&Process session";
			// 
			// editSessionRadio
			// 
			this.editSessionRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.editSessionRadio.Location = new System.Drawing.Point(16, 16);
			this.editSessionRadio.Name = "editSessionRadio";
			this.editSessionRadio.Size = new System.Drawing.Size(280, 24);
			this.editSessionRadio.TabIndex = 17;
			this.editSessionRadio.Text = "&Edit session";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.settingsBrowseButton,
																					this.settingsText,
																					this.saveSessionCheck});
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(32, 40);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(536, 74);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Options";
			// 
			// settingsBrowseButton
			// 
			this.settingsBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.settingsBrowseButton.Location = new System.Drawing.Point(430, 40);
			this.settingsBrowseButton.Name = "settingsBrowseButton";
			this.settingsBrowseButton.Size = new System.Drawing.Size(100, 23);
			this.settingsBrowseButton.TabIndex = 13;
			this.settingsBrowseButton.Text = "Enregistrer sous...";
			this.settingsBrowseButton.Click += new System.EventHandler(this.settingsBrowseButton_Click_1);
			// 
			// settingsText
			// 
			this.settingsText.Location = new System.Drawing.Point(16, 40);
			this.settingsText.Name = "settingsText";
			this.settingsText.Size = new System.Drawing.Size(408, 20);
			this.settingsText.TabIndex = 12;
			this.settingsText.Text = "";
			this.settingsText.TextChanged += new System.EventHandler(this.settingsText_TextChanged_1);
			// 
			// saveSessionCheck
			// 
			this.saveSessionCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.saveSessionCheck.Location = new System.Drawing.Point(16, 16);
			this.saveSessionCheck.Name = "saveSessionCheck";
			this.saveSessionCheck.Size = new System.Drawing.Size(400, 24);
			this.saveSessionCheck.TabIndex = 0;
			this.saveSessionCheck.Text = "Save session to file:";
			this.saveSessionCheck.CheckedChanged += new System.EventHandler(this.saveSessionCheck_CheckedChanged);
			// 
			// OptionPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox2,
																		  this.groupBox1,
																		  this.existingBrowseButton,
																		  this.existingSettingsText,
																		  this.editRadio,
																		  this.newRadio});
			this.Name = "OptionPage";
			this.Size = new System.Drawing.Size(613, 285);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region Methods

		private void existingBrowseButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openSettingsDialog = new OpenFileDialog();
			openSettingsDialog.Filter = Localization.GetString("sessionOutputFilter");
			// Assigning the path raises TextChanged, which refreshes the Next button.
			if (openSettingsDialog.ShowDialog() == DialogResult.OK)
				existingSettingsText.Text = openSettingsDialog.FileName;
		}

		private void InitControls()
		{
			// Raises newRadio_CheckedChanged, so the enabled states are recomputed straight away.
			newRadio.Checked = true;
			saveSessionCheck.Checked = false;
		}

        private void EnableControls()
        {
            settingsText.Enabled = newRadio.Checked && saveSessionCheck.Checked;
            saveSessionCheck.Enabled = newRadio.Checked;
            settingsBrowseButton.Enabled = newRadio.Checked && saveSessionCheck.Checked;
            existingSettingsText.Enabled = editRadio.Checked;
            existingBrowseButton.Enabled = editRadio.Checked;
            groupBox1.Enabled = editRadio.Checked;

            // Example: with New and Save checked but a blank or all-space path, Next is disabled;
            // New without Save, or Edit with any non-blank path, enables it.
            wizard.EnableButtons(WizardButtons.Next, ((newRadio.Checked && saveSessionCheck.Checked && settingsText.Text.Trim() != "")) || ((newRadio.Checked && !saveSessionCheck.Checked)) || (editRadio.Checked && existingSettingsText.Text.Trim() != string.Empty));
        }
		#endregion

		#region [ Events ]

		/// <summary>
		/// Wired to existingSettingsText; settingsText has its own handler below.
		/// </summary>
		private void settingsText_TextChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void newRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void editRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void saveSessionCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void settingsText_TextChanged_1(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void settingsBrowseButton_Click_1(object sender, System.EventArgs e)
		{
			SaveFileDialog saveSettingsDialog = new SaveFileDialog();
			saveSettingsDialog.Filter = Localization.GetString("sessionOutputFilter");
			// Uses the same filter as the open dialog, so saved and loaded sessions share one file
			// type.
			if (saveSettingsDialog.ShowDialog() == DialogResult.OK)
				settingsText.Text = saveSettingsDialog.FileName;
		}
		#endregion
	}
}
