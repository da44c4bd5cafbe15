/*
 * A WinForms user control that shows a CommonSettings object as check boxes, radio buttons and a
 * drop-down, and writes each change straight back into that object. The constructor builds the
 * controls and fills the drop-down with five document property choices. Assigning Settings stores
 * the object and calls UpdateControl, which copies its values onto the controls. Each
 * CheckedChanged or SelectedIndexChanged handler then sets one property on the same shared
 * _settings instance, so there is no separate save step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.WinUI.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.WinUI
{
	/// <summary>
	/// The control for associated with the CommonSettings Model.
	/// Allows the user to modify the settings.
	/// </summary>
	/// <remarks>Refer to CommonSettings for setting information.</remarks>
	public class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
	{
		/// <summary>
		/// The settings instance this control edits in place. It is null until Settings is
		/// assigned, and UpdateControl and every handler dereference it.
		/// </summary>
		CommonSettings _settings;
		private IContainer components;
		private GroupBox groupOtherSettings;
		private ToolTip toolTipComments;
		private TableLayoutPanel tableLayoutPanel1;
		private CheckBox checkApplyTrackChanges;
		private GroupBox extractComments;
		private CheckBox retainStudioComments;
		private RadioButton asStudioComments;
		private RadioButton asTranslatableText;
		private CheckBox checkDisplaySpCLCharAsTag;
		private CheckBox cbExtractHiddenText;
		private CheckBox checkDisplayAdvancedFontFormatting;
		private CheckBox checkBoxtw4winMark;
		private CheckBox checkExtractHyperlinks;
		private GroupBox tagIssues;
		private RadioButton continueWithErrors;
		private RadioButton useSource;
		private RadioButton stopProcessing;
		private CheckBox checkDisplayComplexScriptAndAsianFont;
		private GroupBox contentControls;
		private CheckBox processLockedContentControls;
		private ComboBox cbl_FileInfo;
		private Label label1;
		private CheckBox processListValueItems;

		public CommonSettingsControl()
		{
			// InitializeComponent must run first because it creates cbl_FileInfo, which
			// LoadComponents fills.
			InitializeComponent();
			LoadComponents();
		}

		/// <summary>
		/// Assigning a Checked or SelectedIndex that differs from the current one raises that
		/// control's handler, which writes the same value back into _settings.
		/// </summary>
		public void UpdateControl()
		{
			checkDisplaySpCLCharAsTag.Checked = _settings.ProcessSpecialCharacterAsTag;
			// The index relies on LoadComponents having added items in Title, Keywords, Subject,
			// Author, Category order. For example, Subject maps to 2, the third item. A value
			// outside those five makes GetMultiSelectionPropertyIndex throw here.
			cbl_FileInfo.SelectedIndex = GetMultiSelectionPropertyIndex(_settings.ExtractDocumentPropertiesOptionsValues);
			checkDisplayAdvancedFontFormatting.Checked = _settings.SkipAdvancedFontFormatting;
			checkDisplayComplexScriptAndAsianFont.Checked = _settings.SkipComplexScriptAndAsianTextFont;
			checkBoxtw4winMark.Checked = _settings.Processtw4WinMarkstyle; 
			cbExtractHiddenText.Checked = _settings.ExtractHiddenTextForTranslation;
			checkExtractHyperlinks.Checked = _settings.ExtractHyperlinks;
			checkApplyTrackChanges.Checked = _settings.ApplyTrackChangesBeforeOpening;

			// Only the radio button to select is set. Both share the extractComments group box, so
			// WinForms unchecks the other one, and the handler of the newly checked button writes
			// TranslateComments.
			if (_settings.TranslateComments)
			{
				asTranslatableText.Checked = true;
			}
			else
			{
				asStudioComments.Checked = true;
			}
			retainStudioComments.Checked = _settings.WriteStudioCommentsToTarget;

			// Reads through the Settings property, which returns the same _settings object.
			processLockedContentControls.Checked = Settings.ProcessLockedContentControls;
			processListValueItems.Checked = Settings.ProcessContentControlComboBoxValues;

			SelectProcessTagIssues();
		}

		/// <summary>
		/// Runs once, at construction. The item order is what GetMultiSelectionPropertyIndex's
		/// returned indices point at, so the two must change together.
		/// </summary>
		private void LoadComponents()
		{
			cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Title));
			cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Keywords));
			cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Subject));
			cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Author));
			cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Category));
		}

		/// <summary>
		/// Any ProcessTagIssues value other than UseSourceContinueProcessing or ContinueWithErrors
		/// selects stopProcessing.
		/// </summary>
		private void SelectProcessTagIssues()
		{
			if (_settings.ProcessTagIssues == TagIssuesSettingValues.UseSourceContinueProcessing)
			{
				useSource.Checked = true;
			}
			else if (_settings.ProcessTagIssues == TagIssuesSettingValues.ContinueWithErrors)
			{
				continueWithErrors.Checked = true;
			}
			else
			{
				stopProcessing.Checked = true;
			}
		}

		private void checkDisplaySpCLCharAsTag_CheckedChanged(object sender, EventArgs e)
		{
			_settings.ProcessSpecialCharacterAsTag = checkDisplaySpCLCharAsTag.Checked;
		}

		private void checkDisplayAdvancedFontFormatting_CheckedChanged(object sender, EventArgs e)
		{
			_settings.SkipAdvancedFontFormatting = checkDisplayAdvancedFontFormatting.Checked;
		}

		/// <summary>
		/// The setter keeps the reference it is given, so later edits made through the controls
		/// land in the caller's object. Assigning null makes UpdateControl throw.
		/// </summary>
		public CommonSettings Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				UpdateControl();
			}
		}

		private void checkBoxtw4winMark_CheckedChanged(object sender, EventArgs e)
		{
			_settings.Processtw4WinMarkstyle = checkBoxtw4winMark.Checked;
		}

		private void cbExtractHiddenText_CheckedChanged(object sender, EventArgs e)
		{
			_settings.ExtractHiddenTextForTranslation = cbExtractHiddenText.Checked;
		}

		private void retainStudioComments_CheckedChanged(object sender, EventArgs e)
		{
			_settings.WriteStudioCommentsToTarget = retainStudioComments.Checked;
		}

		/// <summary>
		/// The button being unchecked also raises CheckedChanged. Acting only when Checked is true
		/// means TranslateComments is written once per switch, by the newly selected button.
		/// </summary>
		private void asTranslatableText_CheckedChanged(object sender, EventArgs e)
		{
			if (asTranslatableText.Checked)
			{
				_settings.TranslateComments = true;
			}
		}

		private void asStudioComments_CheckedChanged(object sender, EventArgs e)
		{
			if (asStudioComments.Checked)
			{
				_settings.TranslateComments = false;
			}
		}

		private void checkExtractHyperlinks_CheckedChanged(object sender, EventArgs e)
		{
			_settings.ExtractHyperlinks = checkExtractHyperlinks.Checked;
		}

		private void checkApplyTrackChanges_CheckedChanged(object sender, EventArgs e)
		{
			_settings.ApplyTrackChangesBeforeOpening = checkApplyTrackChanges.Checked;
			
		}

		/// <summary>
		/// Same pattern as the comment radio buttons: of the three tag-issue buttons, only the one
		/// becoming checked writes ProcessTagIssues.
		/// </summary>
		private void useSource_CheckedChanged(object sender, EventArgs e)
		{
			if (useSource.Checked)
			{
				_settings.ProcessTagIssues = TagIssuesSettingValues.UseSourceContinueProcessing;
			}
		}

		private void continueWithErrors_CheckedChanged(object sender, EventArgs e)
		{
			if (continueWithErrors.Checked)
			{
				_settings.ProcessTagIssues = TagIssuesSettingValues.ContinueWithErrors;
			}
		}

		private void stopProcessing_CheckedChanged(object sender, EventArgs e)
		{
			if (stopProcessing.Checked)
			{
				_settings.ProcessTagIssues = TagIssuesSettingValues.StopProcessing;	
			}
		}

		private void checkDisplayComplexScriptAndAsianFont_CheckedChanged(object sender, EventArgs e)
		{
			_settings.SkipComplexScriptAndAsianTextFont = checkDisplayComplexScriptAndAsianFont.Checked;
		}

		private void processLockedContentControls_CheckedChanged(object sender, EventArgs e)
		{
			_settings.ProcessLockedContentControls = processLockedContentControls.Checked;
		}

		private void processListValueItems_CheckedChanged(object sender, EventArgs e)
		{
			_settings.ProcessContentControlComboBoxValues = processListValueItems.Checked;
		}

		private void cbl_FileInfo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The cast holds because LoadComponents adds only DocumentProperties items, and
			// DropDownList style stops the user typing free text.
			_settings.ExtractDocumentPropertiesOptionsValues = ((DocumentProperties)cbl_FileInfo.SelectedItem).SelectedPropertyOptions;
		}

		/// <summary>
		/// Get the selected option index based on value, throws an exception if the value is wrong.
		/// </summary>
		private int GetMultiSelectionPropertyIndex(ExtractDocumentPropertiesOptions value)
		{
			// The returned indices mirror the order of the items added in LoadComponents. Any
			// other value reaches the default branch and throws.
			switch (value)
			{
				case ExtractDocumentPropertiesOptions.Title:
					return 0;
				case ExtractDocumentPropertiesOptions.Keywords:
					return 1;
				case ExtractDocumentPropertiesOptions.Subject:
					return 2;
				case ExtractDocumentPropertiesOptions.Author:
					return 3;
				case ExtractDocumentPropertiesOptions.Category:
					return 4;
				default:
					throw new Exception("Invalid case");

			}
		}
	
		/// <summary>
		/// The components container owns the tooltip, so it is disposed here. Child controls are
		/// released by base.Dispose.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
			this.groupOtherSettings = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.checkApplyTrackChanges = new System.Windows.Forms.CheckBox();
			this.extractComments = new System.Windows.Forms.GroupBox();
			this.retainStudioComments = new System.Windows.Forms.CheckBox();
			this.asStudioComments = new System.Windows.Forms.RadioButton();
			this.asTranslatableText = new System.Windows.Forms.RadioButton();
			this.checkDisplaySpCLCharAsTag = new System.Windows.Forms.CheckBox();
			this.cbExtractHiddenText = new System.Windows.Forms.CheckBox();
			this.checkDisplayAdvancedFontFormatting = new System.Windows.Forms.CheckBox();
			this.checkBoxtw4winMark = new System.Windows.Forms.CheckBox();
			this.checkExtractHyperlinks = new System.Windows.Forms.CheckBox();
			this.tagIssues = new System.Windows.Forms.GroupBox();
			this.continueWithErrors = new System.Windows.Forms.RadioButton();
			this.useSource = new System.Windows.Forms.RadioButton();
			this.stopProcessing = new System.Windows.Forms.RadioButton();
			this.checkDisplayComplexScriptAndAsianFont = new System.Windows.Forms.CheckBox();
			this.contentControls = new System.Windows.Forms.GroupBox();
			this.processListValueItems = new System.Windows.Forms.CheckBox();
			this.processLockedContentControls = new System.Windows.Forms.CheckBox();
			this.cbl_FileInfo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTipComments = new System.Windows.Forms.ToolTip(this.components);
			this.groupOtherSettings.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.extractComments.SuspendLayout();
			this.tagIssues.SuspendLayout();
			this.contentControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupOtherSettings
			// 
			this.groupOtherSettings.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupOtherSettings, "groupOtherSettings");
			this.groupOtherSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupOtherSettings.Name = "groupOtherSettings";
			this.groupOtherSettings.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.checkApplyTrackChanges, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.extractComments, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.checkDisplaySpCLCharAsTag, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbExtractHiddenText, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.checkDisplayAdvancedFontFormatting, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxtw4winMark, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.checkExtractHyperlinks, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.tagIssues, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.checkDisplayComplexScriptAndAsianFont, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.contentControls, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.cbl_FileInfo, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 7);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// checkApplyTrackChanges
			// 
			resources.ApplyResources(this.checkApplyTrackChanges, "checkApplyTrackChanges");
			this.tableLayoutPanel1.SetColumnSpan(this.checkApplyTrackChanges, 2);
			this.checkApplyTrackChanges.Name = "checkApplyTrackChanges";
			this.checkApplyTrackChanges.UseVisualStyleBackColor = true;
			this.checkApplyTrackChanges.CheckedChanged += new System.EventHandler(this.checkApplyTrackChanges_CheckedChanged);
			// 
			// extractComments
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.extractComments, 2);
			this.extractComments.Controls.Add(this.retainStudioComments);
			this.extractComments.Controls.Add(this.asStudioComments);
			this.extractComments.Controls.Add(this.asTranslatableText);
			resources.ApplyResources(this.extractComments, "extractComments");
			this.extractComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.extractComments.Name = "extractComments";
			this.extractComments.TabStop = false;
			// 
			// retainStudioComments
			// 
			resources.ApplyResources(this.retainStudioComments, "retainStudioComments");
			this.retainStudioComments.Name = "retainStudioComments";
			this.toolTipComments.SetToolTip(this.retainStudioComments, resources.GetString("retainStudioComments.ToolTip"));
			this.retainStudioComments.UseVisualStyleBackColor = true;
			this.retainStudioComments.CheckedChanged += new System.EventHandler(this.retainStudioComments_CheckedChanged);
			// 
			// asStudioComments
			// 
			resources.ApplyResources(this.asStudioComments, "asStudioComments");
			this.asStudioComments.Name = "asStudioComments";
			this.asStudioComments.TabStop = true;
			this.toolTipComments.SetToolTip(this.asStudioComments, resources.GetString("asStudioComments.ToolTip"));
			this.asStudioComments.UseVisualStyleBackColor = true;
			this.asStudioComments.CheckedChanged += new System.EventHandler(this.asStudioComments_CheckedChanged);
			// 
			// asTranslatableText
			// 
			resources.ApplyResources(this.asTranslatableText, "asTranslatableText");
			this.asTranslatableText.Name = "asTranslatableText";
			this.asTranslatableText.TabStop = true;
			this.toolTipComments.SetToolTip(this.asTranslatableText, resources.GetString("asTranslatableText.ToolTip"));
			this.asTranslatableText.UseVisualStyleBackColor = true;
			this.asTranslatableText.CheckedChanged += new System.EventHandler(this.asTranslatableText_CheckedChanged);
			// 
			// checkDisplaySpCLCharAsTag
			// 
			resources.ApplyResources(this.checkDisplaySpCLCharAsTag, "checkDisplaySpCLCharAsTag");
			this.tableLayoutPanel1.SetColumnSpan(this.checkDisplaySpCLCharAsTag, 2);
			this.checkDisplaySpCLCharAsTag.Name = "checkDisplaySpCLCharAsTag";
			this.toolTipComments.SetToolTip(this.checkDisplaySpCLCharAsTag, resources.GetString("checkDisplaySpCLCharAsTag.ToolTip"));
			this.checkDisplaySpCLCharAsTag.UseVisualStyleBackColor = true;
			this.checkDisplaySpCLCharAsTag.CheckedChanged += new System.EventHandler(this.checkDisplaySpCLCharAsTag_CheckedChanged);
			// 
			// cbExtractHiddenText
			// 
			resources.ApplyResources(this.cbExtractHiddenText, "cbExtractHiddenText");
			this.tableLayoutPanel1.SetColumnSpan(this.cbExtractHiddenText, 2);
			this.cbExtractHiddenText.Name = "cbExtractHiddenText";
			this.toolTipComments.SetToolTip(this.cbExtractHiddenText, resources.GetString("cbExtractHiddenText.ToolTip"));
			this.cbExtractHiddenText.UseVisualStyleBackColor = true;
			this.cbExtractHiddenText.CheckedChanged += new System.EventHandler(this.cbExtractHiddenText_CheckedChanged);
			// 
			// checkDisplayAdvancedFontFormatting
			// 
			resources.ApplyResources(this.checkDisplayAdvancedFontFormatting, "checkDisplayAdvancedFontFormatting");
			this.tableLayoutPanel1.SetColumnSpan(this.checkDisplayAdvancedFontFormatting, 2);
			this.checkDisplayAdvancedFontFormatting.Name = "checkDisplayAdvancedFontFormatting";
			this.checkDisplayAdvancedFontFormatting.UseVisualStyleBackColor = true;
			this.checkDisplayAdvancedFontFormatting.CheckedChanged += new System.EventHandler(this.checkDisplayAdvancedFontFormatting_CheckedChanged);
			// 
			// checkBoxtw4winMark
			// 
			resources.ApplyResources(this.checkBoxtw4winMark, "checkBoxtw4winMark");
			this.tableLayoutPanel1.SetColumnSpan(this.checkBoxtw4winMark, 2);
			this.checkBoxtw4winMark.Name = "checkBoxtw4winMark";
			this.checkBoxtw4winMark.UseVisualStyleBackColor = true;
			this.checkBoxtw4winMark.CheckedChanged += new System.EventHandler(this.checkBoxtw4winMark_CheckedChanged);
			// 
			// checkExtractHyperlinks
			// 
			resources.ApplyResources(this.checkExtractHyperlinks, "checkExtractHyperlinks");
			this.tableLayoutPanel1.SetColumnSpan(this.checkExtractHyperlinks, 2);
			this.checkExtractHyperlinks.Name = "checkExtractHyperlinks";
			this.checkExtractHyperlinks.UseVisualStyleBackColor = true;
			this.checkExtractHyperlinks.CheckedChanged += new System.EventHandler(this.checkExtractHyperlinks_CheckedChanged);
			// 
			// tagIssues
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.tagIssues, 2);
			this.tagIssues.Controls.Add(this.continueWithErrors);
			this.tagIssues.Controls.Add(this.useSource);
			this.tagIssues.Controls.Add(this.stopProcessing);
			resources.ApplyResources(this.tagIssues, "tagIssues");
			this.tagIssues.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.tagIssues.Name = "tagIssues";
			this.tagIssues.TabStop = false;
			// 
			// continueWithErrors
			// 
			resources.ApplyResources(this.continueWithErrors, "continueWithErrors");
			this.continueWithErrors.Name = "continueWithErrors";
			this.continueWithErrors.TabStop = true;
			this.continueWithErrors.UseVisualStyleBackColor = true;
			this.continueWithErrors.CheckedChanged += new System.EventHandler(this.continueWithErrors_CheckedChanged);
			// 
			// useSource
			// 
			resources.ApplyResources(this.useSource, "useSource");
			this.useSource.Name = "useSource";
			this.useSource.TabStop = true;
			this.useSource.UseVisualStyleBackColor = true;
			this.useSource.CheckedChanged += new System.EventHandler(this.useSource_CheckedChanged);
			// 
			// stopProcessing
			// 
			resources.ApplyResources(this.stopProcessing, "stopProcessing");
			this.stopProcessing.Name = "stopProcessing";
			this.stopProcessing.TabStop = true;
			this.stopProcessing.UseVisualStyleBackColor = true;
			this.stopProcessing.CheckedChanged += new System.EventHandler(this.stopProcessing_CheckedChanged);
			// 
			// checkDisplayComplexScriptAndAsianFont
			// 
			resources.ApplyResources(this.checkDisplayComplexScriptAndAsianFont, "checkDisplayComplexScriptAndAsianFont");
			this.tableLayoutPanel1.SetColumnSpan(this.checkDisplayComplexScriptAndAsianFont, 2);
			this.checkDisplayComplexScriptAndAsianFont.Name = "checkDisplayComplexScriptAndAsianFont";
			this.checkDisplayComplexScriptAndAsianFont.UseVisualStyleBackColor = true;
			this.checkDisplayComplexScriptAndAsianFont.CheckedChanged += new System.EventHandler(this.checkDisplayComplexScriptAndAsianFont_CheckedChanged);
			// 
			// contentControls
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.contentControls, 2);
			this.contentControls.Controls.Add(this.processListValueItems);
			this.contentControls.Controls.Add(this.processLockedContentControls);
			resources.ApplyResources(this.contentControls, "contentControls");
			this.contentControls.Name = "contentControls";
			this.contentControls.TabStop = false;
			// 
			// processListValueItems
			// 
			resources.ApplyResources(this.processListValueItems, "processListValueItems");
			this.processListValueItems.Name = "processListValueItems";
			this.processListValueItems.UseVisualStyleBackColor = true;
			this.processListValueItems.CheckedChanged += new System.EventHandler(this.processListValueItems_CheckedChanged);
			// 
			// processLockedContentControls
			// 
			resources.ApplyResources(this.processLockedContentControls, "processLockedContentControls");
			this.processLockedContentControls.Name = "processLockedContentControls";
			this.processLockedContentControls.UseVisualStyleBackColor = true;
			this.processLockedContentControls.CheckedChanged += new System.EventHandler(this.processLockedContentControls_CheckedChanged);
			// 
			// cbl_FileInfo
			// 
			resources.ApplyResources(this.cbl_FileInfo, "cbl_FileInfo");
			this.cbl_FileInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbl_FileInfo.FormattingEnabled = true;
			this.cbl_FileInfo.Name = "cbl_FileInfo";
			this.cbl_FileInfo.SelectedIndexChanged += new System.EventHandler(this.cbl_FileInfo_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// CommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupOtherSettings);
			this.Name = "CommonSettingsControl";
			this.groupOtherSettings.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.extractComments.ResumeLayout(false);
			this.extractComments.PerformLayout();
			this.tagIssues.ResumeLayout(false);
			this.tagIssues.PerformLayout();
			this.contentControls.ResumeLayout(false);
			this.contentControls.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
