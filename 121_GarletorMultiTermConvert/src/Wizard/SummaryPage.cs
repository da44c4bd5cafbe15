/*
 * Shows a summary of the chosen plugin and the definition's input, output, definition and log file
 * names each time the page appears. It also lets the user decide whether the conversion process
 * runs. The checkbox is read from and written back to the process host's ProcessStyle.
 * OptionPage.OnNext sets that style to PerformProcess, so the box starts checked after that page.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Plugins;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Wizard page that shows a summary of the conversion settings.
	/// </summary>
    [Help(HelpId.MTMultiTerm_Convert_Wizard_Reviewing, "MTMultiTerm_Convert_Wizard_Reviewing")]
	internal class SummaryPage : WizardPage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox summaryText;
		private System.Windows.Forms.CheckBox processCheck;

		public SummaryPage() : base()
		{
			InitializeComponent();
			Localization.AddLocalizableForm(this);
		}

		/// <summary>
		/// Measures the elements of the page and display of the text orderly for being understood by the user.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow ();

			ConversionWizard wizard = (ConversionWizard)this.WizardController;

			processCheck.Checked = wizard.ProcessHost.ProcessStyle != ProcessStyles.NoProcess;
			// The user can switch processing off only when the session is being saved; otherwise
			// the box stays locked in its current state.
			processCheck.Enabled = wizard.Definition.SaveSession;

            ArrayList summaryLines = new ArrayList();
			summaryLines.Add(Localization.GetString("sum1"));
			// The plugin must already be chosen on PluginsPage, otherwise Name throws.
			summaryLines.Add("\t" + wizard.Definition.ConversionPlugin.Name);
			summaryLines.Add("");
            summaryLines.Add(Localization.GetString("sum2"));
			summaryLines.Add("\t" + Localization.GetString("sum3") + " " + wizard.Definition.InputFileName);
			summaryLines.Add("\t" + Localization.GetString("sum4") + " " + wizard.Definition.OutputFileName);
            summaryLines.Add("\t" + Localization.GetString("sum5") + " " + wizard.Definition.DefinitionFileName);
            summaryLines.Add("\t" + Localization.GetString("sum6") + " " + wizard.Definition.LogFileName);
			// Each list entry becomes one line of the multiline box; the tab prefixes indent the
			// values under their headings.
			summaryText.Lines = (string[])summaryLines.ToArray(typeof(string));
		}

		public override bool OnNext()
		{
			ConversionWizard wizard = (ConversionWizard)this.WizardController;
			// An unchecked box selects NoProcess before EnablePages is called, so the style is
			// already set when pages are re-enabled.
			wizard.ProcessHost.ProcessStyle = processCheck.Checked ? ProcessStyles.PerformProcess : ProcessStyles.NoProcess;
			wizard.EnablePages();

			return true;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.summaryText = new System.Windows.Forms.TextBox();
			this.processCheck = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(586, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Summary:";
			// 
			// summaryText
			// 
			this.summaryText.BackColor = System.Drawing.SystemColors.Control;
			this.summaryText.Dock = System.Windows.Forms.DockStyle.Top;
			this.summaryText.Location = new System.Drawing.Point(7, 23);
			this.summaryText.Multiline = true;
			this.summaryText.Name = "summaryText";
			this.summaryText.Size = new System.Drawing.Size(586, 225);
			this.summaryText.TabIndex = 1;
			this.summaryText.Text = "";
			// 
			// processCheck
			// 
			this.processCheck.Dock = System.Windows.Forms.DockStyle.Top;
			this.processCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.processCheck.Location = new System.Drawing.Point(7, 248);
			this.processCheck.Name = "processCheck";
			this.processCheck.Size = new System.Drawing.Size(586, 40);
			this.processCheck.TabIndex = 2;
			this.processCheck.Text = "&Perform conversion process";
			// 
			// SummaryPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.processCheck,
																		  this.summaryText,
																		  this.label1});
			this.DockPadding.All = 7;
			this.Name = "SummaryPage";
			this.Size = new System.Drawing.Size(600, 285);
			this.ResumeLayout(false);

		}
	}
}
