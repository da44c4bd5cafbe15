/*
 * Binds a CommonSettings object to a panel of check boxes and two drop-down lists so a user can
 * edit it. Assigning Settings stores the object and copies every value onto the controls through
 * UpdateUI. UpdateSettings copies the values back, so the object changes only when a caller
 * invokes it. Two enum-typed settings are translated to and from combo-box positions by four small
 * switch helpers, which must agree with the order of the list items loaded from resources. Two
 * check boxes enable or disable the combo box beside them, both when the user toggles them and
 * when UpdateUI runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings;

namespace Garletor.FileTypeSupport.Native.FrameMaker.WinUI
{
    ///<summary>
    /// The filter settings user interface.
    /// </summary>
    public class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        #region Private Attributes

        /// <summary>
        /// Held by reference, so UpdateSettings writes straight into the object supplied through
        /// Settings; it must be assigned before UpdateUI or UpdateSettings runs.
        /// </summary>
        private CommonSettings _settings;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CheckBox ckbProcessReferenceFormats;
        private CheckBox ckbProcessAutonumberFormats;
        private CheckBox ckbProcessElementDefinitionFormats;
        private CheckBox ckbProcessExternalDoc;
        private CheckBox ckbProcessConditionalText;
        private CheckBox ckbDisplaySpecialCharacterAsText;
        private CheckBox ckbProcessSplFormatting;
        private CheckBox ckbProcessMasterPage;
        private CheckBox ckbConvertForcedLineBreakToInlineTag;
        private CheckBox ckbProcessFileInfo;
        private CheckBox ckbRemoveDiscHyphens;
        private CheckBox ckbCreateSegmentForEachIndex;
        private CheckBox ckbCreateExcludeIndexMarkers;
        private CheckBox ckbProcessVariableFormats;
        private CheckBox ckbProcessReferencePage;
        private ComboBox cmbVariableFormat;
        private ComboBox cmbReferencePage;
        private CheckBox cb_CompatibilityCheck;
        private CheckBox ckbProcessElementAttributeValues;
        private CheckBox ckProcessExternalXrefs;
        #endregion

        #region Constructor

        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region IFileTypeSettingsAware Members

        ///<summary>
        /// Updates the user interface.
        /// </summary>
        public void UpdateUI()
        {
            // Each property maps one-to-one to a control here and is mapped back in the same
            // pairing in UpdateSettings, so a new setting needs a line in both methods.
            cb_CompatibilityCheck.Checked = _settings.ProcessWithoutCompatibilityCheck;

            ckbCreateExcludeIndexMarkers.Checked = _settings.ConvertExcludeIndexMarkers;
            ckbCreateSegmentForEachIndex.Checked = _settings.ConvertIndexLevelEntrySegment;
            ckbConvertForcedLineBreakToInlineTag.Checked = _settings.ConvertLineBreaks;
            ckbProcessAutonumberFormats.Checked = _settings.ProcessAutonumberDefinitions;
            ckbProcessElementDefinitionFormats.Checked = _settings.ProcessElementDefinitions;
            ckbProcessElementAttributeValues.Checked = _settings.ProcessElementAttributeValues;
            ckbProcessFileInfo.Checked = _settings.ProcessFileInfo;
            ckbProcessConditionalText.Checked = _settings.ProcessHiddenConditionalText;
            ckbProcessMasterPage.Checked = _settings.ProcessMasterPages;
            ckbProcessReferenceFormats.Checked = _settings.ProcessReferenceFormats;
            ckbProcessReferencePage.Checked = _settings.ProcessReferencePages;            
            ckbDisplaySpecialCharacterAsText.Checked = _settings.ProcessSpecialCharsAsText;
            ckbProcessSplFormatting.Checked = _settings.ProcessSpecialFormatting;
            ckbProcessExternalDoc.Checked = _settings.ProcessTextInsetContent;
            ckbProcessVariableFormats.Checked = _settings.ProcessVariables;
            ckbRemoveDiscHyphens.Checked = _settings.RemoveHyphens;
            ckProcessExternalXrefs.Checked = _settings.ProcessExternalXrefs;
            // An enum value not listed in the switch helpers shows as the first list entry.
            cmbReferencePage.SelectedIndex = GetIndexFromReferencePageType(_settings.ReferencePageType);
            cmbVariableFormat.SelectedIndex = GetIndexFromVariableType(_settings.VariableProcessType);

            // Set explicitly because CheckedChanged fires only when the value actually changes, so
            // a box already in the right state would otherwise leave the combo box's enabled state
            // unchanged.
            cmbReferencePage.Enabled = ckbProcessReferencePage.Checked;
            cmbVariableFormat.Enabled = ckbProcessVariableFormats.Checked;
        }

        #endregion

        #region Class Properties

        ///<summary>
        /// Updates the settings from the user interface.
        /// </summary>
        internal void UpdateSettings()
        {
            // Nothing is validated; each control's current state simply overwrites the matching
            // setting.
            _settings.ProcessWithoutCompatibilityCheck = cb_CompatibilityCheck.Checked;

            _settings.ConvertExcludeIndexMarkers = ckbCreateExcludeIndexMarkers.Checked;
            _settings.ConvertIndexLevelEntrySegment = ckbCreateSegmentForEachIndex.Checked;
            _settings.ConvertLineBreaks = ckbConvertForcedLineBreakToInlineTag.Checked;
            _settings.ProcessAutonumberDefinitions = ckbProcessAutonumberFormats.Checked;
            _settings.ProcessElementDefinitions = ckbProcessElementDefinitionFormats.Checked;
            _settings.ProcessElementAttributeValues = ckbProcessElementAttributeValues.Checked;
            _settings.ProcessFileInfo = ckbProcessFileInfo.Checked;
            _settings.ProcessHiddenConditionalText = ckbProcessConditionalText.Checked;
            _settings.ProcessMasterPages = ckbProcessMasterPage.Checked;
            _settings.ProcessReferenceFormats = ckbProcessReferenceFormats.Checked;
            _settings.ProcessReferencePages = ckbProcessReferencePage.Checked;
            _settings.ProcessSpecialCharsAsText = ckbDisplaySpecialCharacterAsText.Checked;
            _settings.ProcessSpecialFormatting = ckbProcessSplFormatting.Checked;
            _settings.ProcessTextInsetContent = ckbProcessExternalDoc.Checked;
            _settings.ProcessVariables = ckbProcessVariableFormats.Checked;
            _settings.RemoveHyphens = ckbRemoveDiscHyphens.Checked;
            _settings.ProcessExternalXrefs = ckProcessExternalXrefs.Checked;


            // SelectedIndex is -1 when no item is selected; the helpers map that, like any unknown
            // index, to the first enum value.
            _settings.ReferencePageType = GetReferencePageTypeFromIndex(cmbReferencePage.SelectedIndex);
            _settings.VariableProcessType = GetVariableTypeFromIndex(cmbVariableFormat.SelectedIndex);
        }

        private void ckbProcessVariableFormats_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the variable-type choice editable only while variable processing is on;
            // UpdateSettings still reads the combo box whatever its enabled state.
            cmbVariableFormat.Enabled = ckbProcessVariableFormats.Checked;

        }

        private void ckbProcessReferencePage_CheckedChanged(object sender, EventArgs e)
        {
            cmbReferencePage.Enabled = ckbProcessReferencePage.Checked;
        }

        /// <summary>
        /// Positions must match the order of cmbReferencePage's three resource items; any other
        /// value falls back to 0, so ReferencePageType round-trips only for the three listed
        /// members.
        /// </summary>
        private int GetIndexFromReferencePageType(ReferencePageType referencePageType)
        {
            switch (referencePageType)
            {
                case ReferencePageType.LVariableIRationalsChars: return 0;
                case ReferencePageType.RationalsChars: return 1;
                case ReferencePageType.LVariableIRationalsCharsX: return 2;
            }

            return 0;
        }

        /// <summary>
        /// Inverse of GetIndexFromReferencePageType; for example index 2 gives
        /// LVariableIRationalsCharsX and index 5 gives LVariableIRationalsChars.
        /// </summary>
        private ReferencePageType GetReferencePageTypeFromIndex(int index)
        {
            switch (index)
            {
                case 0: return ReferencePageType.LVariableIRationalsChars;
                case 1: return ReferencePageType.RationalsChars;
                case 2: return ReferencePageType.LVariableIRationalsCharsX;
            }

            return ReferencePageType.LVariableIRationalsChars;
        }

        /// <summary>
        /// Same scheme for the two-item cmbVariableFormat: NameString is 0, ObjectName is 1,
        /// anything else is 0.
        /// </summary>
        private int GetIndexFromVariableType(VariableType variableType)
        {
            switch(variableType)
            {
                case VariableType.NameString: return 0;
                case VariableType.ObjectName: return 1;
            }

            return 0;
        }

        private VariableType GetVariableTypeFromIndex(int index)
        {
            switch (index)
            {
                case 0: return VariableType.NameString;
                case 1: return VariableType.ObjectName;                
            }

            return VariableType.NameString;
        }

        ///<summary>
        ///Gets or sets the <see cref="CommonSettings"/> for this control.
        ///</summary>
        public CommonSettings Settings
        {
            get { return _settings; }
            set
            {
                // UpdateUI dereferences the new object at once, so a null value throws here.
                _settings = value;
                UpdateUI();
            }
        }

        #endregion

        #region Dispose & InitializeComponent

        /// <summary>
        /// Releases designer-created components when disposing, then lets the base class dispose
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree while layout is suspended; texts, sizes and list items come from
        /// the resource file. Two boxes start checked here, but that lasts only until Settings is
        /// assigned.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_CompatibilityCheck = new System.Windows.Forms.CheckBox();
            this.ckbProcessReferenceFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessAutonumberFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessElementDefinitionFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessExternalDoc = new System.Windows.Forms.CheckBox();
            this.ckbProcessConditionalText = new System.Windows.Forms.CheckBox();
            this.ckbDisplaySpecialCharacterAsText = new System.Windows.Forms.CheckBox();
            this.ckbProcessSplFormatting = new System.Windows.Forms.CheckBox();
            this.ckbProcessMasterPage = new System.Windows.Forms.CheckBox();
            this.ckbConvertForcedLineBreakToInlineTag = new System.Windows.Forms.CheckBox();
            this.ckbProcessFileInfo = new System.Windows.Forms.CheckBox();
            this.ckbRemoveDiscHyphens = new System.Windows.Forms.CheckBox();
            this.ckbCreateSegmentForEachIndex = new System.Windows.Forms.CheckBox();
            this.ckbCreateExcludeIndexMarkers = new System.Windows.Forms.CheckBox();
            this.ckbProcessVariableFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessReferencePage = new System.Windows.Forms.CheckBox();
            this.cmbVariableFormat = new System.Windows.Forms.ComboBox();
            this.cmbReferencePage = new System.Windows.Forms.ComboBox();
            this.ckbProcessElementAttributeValues = new System.Windows.Forms.CheckBox();
            this.ckProcessExternalXrefs = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cb_CompatibilityCheck, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessReferenceFormats, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessAutonumberFormats, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessElementDefinitionFormats, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessExternalDoc, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessConditionalText, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.ckbDisplaySpecialCharacterAsText, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessSplFormatting, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessMasterPage, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.ckbConvertForcedLineBreakToInlineTag, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessFileInfo, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.ckbRemoveDiscHyphens, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.ckbCreateSegmentForEachIndex, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.ckbCreateExcludeIndexMarkers, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessVariableFormats, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessReferencePage, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.cmbVariableFormat, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.cmbReferencePage, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessElementAttributeValues, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.ckProcessExternalXrefs, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_CompatibilityCheck
            // 
            resources.ApplyResources(this.cb_CompatibilityCheck, "cb_CompatibilityCheck");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_CompatibilityCheck, 2);
            this.cb_CompatibilityCheck.Name = "cb_CompatibilityCheck";
            this.cb_CompatibilityCheck.UseVisualStyleBackColor = true;
            // 
            // ckbProcessReferenceFormats
            // 
            resources.ApplyResources(this.ckbProcessReferenceFormats, "ckbProcessReferenceFormats");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessReferenceFormats, 2);
            this.ckbProcessReferenceFormats.Name = "ckbProcessReferenceFormats";
            this.ckbProcessReferenceFormats.UseVisualStyleBackColor = true;
            // 
            // ckbProcessAutonumberFormats
            // 
            resources.ApplyResources(this.ckbProcessAutonumberFormats, "ckbProcessAutonumberFormats");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessAutonumberFormats, 2);
            this.ckbProcessAutonumberFormats.Name = "ckbProcessAutonumberFormats";
            this.ckbProcessAutonumberFormats.UseVisualStyleBackColor = true;
            // 
            // ckbProcessElementDefinitionFormats
            // 
            resources.ApplyResources(this.ckbProcessElementDefinitionFormats, "ckbProcessElementDefinitionFormats");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessElementDefinitionFormats, 2);
            this.ckbProcessElementDefinitionFormats.Name = "ckbProcessElementDefinitionFormats";
            this.ckbProcessElementDefinitionFormats.UseVisualStyleBackColor = true;
            // 
            // ckbProcessExternalDoc
            // 
            resources.ApplyResources(this.ckbProcessExternalDoc, "ckbProcessExternalDoc");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessExternalDoc, 2);
            this.ckbProcessExternalDoc.Name = "ckbProcessExternalDoc";
            this.ckbProcessExternalDoc.UseVisualStyleBackColor = true;
            // 
            // ckbProcessConditionalText
            // 
            resources.ApplyResources(this.ckbProcessConditionalText, "ckbProcessConditionalText");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessConditionalText, 2);
            this.ckbProcessConditionalText.Name = "ckbProcessConditionalText";
            this.ckbProcessConditionalText.UseVisualStyleBackColor = true;
            // 
            // ckbDisplaySpecialCharacterAsText
            // 
            resources.ApplyResources(this.ckbDisplaySpecialCharacterAsText, "ckbDisplaySpecialCharacterAsText");
            this.ckbDisplaySpecialCharacterAsText.Checked = true;
            this.ckbDisplaySpecialCharacterAsText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.ckbDisplaySpecialCharacterAsText, 2);
            this.ckbDisplaySpecialCharacterAsText.Name = "ckbDisplaySpecialCharacterAsText";
            this.ckbDisplaySpecialCharacterAsText.UseVisualStyleBackColor = true;
            // 
            // ckbProcessSplFormatting
            // 
            resources.ApplyResources(this.ckbProcessSplFormatting, "ckbProcessSplFormatting");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessSplFormatting, 2);
            this.ckbProcessSplFormatting.Name = "ckbProcessSplFormatting";
            this.ckbProcessSplFormatting.UseVisualStyleBackColor = true;
            // 
            // ckbProcessMasterPage
            // 
            resources.ApplyResources(this.ckbProcessMasterPage, "ckbProcessMasterPage");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessMasterPage, 2);
            this.ckbProcessMasterPage.Name = "ckbProcessMasterPage";
            this.ckbProcessMasterPage.UseVisualStyleBackColor = true;
            // 
            // ckbConvertForcedLineBreakToInlineTag
            // 
            resources.ApplyResources(this.ckbConvertForcedLineBreakToInlineTag, "ckbConvertForcedLineBreakToInlineTag");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbConvertForcedLineBreakToInlineTag, 2);
            this.ckbConvertForcedLineBreakToInlineTag.Name = "ckbConvertForcedLineBreakToInlineTag";
            this.ckbConvertForcedLineBreakToInlineTag.UseVisualStyleBackColor = true;
            // 
            // ckbProcessFileInfo
            // 
            resources.ApplyResources(this.ckbProcessFileInfo, "ckbProcessFileInfo");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessFileInfo, 2);
            this.ckbProcessFileInfo.Name = "ckbProcessFileInfo";
            this.ckbProcessFileInfo.UseVisualStyleBackColor = true;
            // 
            // ckbRemoveDiscHyphens
            // 
            resources.ApplyResources(this.ckbRemoveDiscHyphens, "ckbRemoveDiscHyphens");
            this.ckbRemoveDiscHyphens.Checked = true;
            this.ckbRemoveDiscHyphens.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.ckbRemoveDiscHyphens, 2);
            this.ckbRemoveDiscHyphens.Name = "ckbRemoveDiscHyphens";
            this.ckbRemoveDiscHyphens.UseVisualStyleBackColor = true;
            // 
            // ckbCreateSegmentForEachIndex
            // 
            resources.ApplyResources(this.ckbCreateSegmentForEachIndex, "ckbCreateSegmentForEachIndex");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbCreateSegmentForEachIndex, 2);
            this.ckbCreateSegmentForEachIndex.Name = "ckbCreateSegmentForEachIndex";
            this.ckbCreateSegmentForEachIndex.UseVisualStyleBackColor = true;
            // 
            // ckbCreateExcludeIndexMarkers
            // 
            resources.ApplyResources(this.ckbCreateExcludeIndexMarkers, "ckbCreateExcludeIndexMarkers");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbCreateExcludeIndexMarkers, 2);
            this.ckbCreateExcludeIndexMarkers.Name = "ckbCreateExcludeIndexMarkers";
            this.ckbCreateExcludeIndexMarkers.UseVisualStyleBackColor = true;
            // 
            // ckbProcessVariableFormats
            // 
            resources.ApplyResources(this.ckbProcessVariableFormats, "ckbProcessVariableFormats");
            this.ckbProcessVariableFormats.Name = "ckbProcessVariableFormats";
            this.ckbProcessVariableFormats.UseVisualStyleBackColor = true;
            this.ckbProcessVariableFormats.CheckedChanged += new System.EventHandler(this.ckbProcessVariableFormats_CheckedChanged);
            // 
            // ckbProcessReferencePage
            // 
            resources.ApplyResources(this.ckbProcessReferencePage, "ckbProcessReferencePage");
            this.ckbProcessReferencePage.Name = "ckbProcessReferencePage";
            this.ckbProcessReferencePage.UseVisualStyleBackColor = true;
            this.ckbProcessReferencePage.CheckedChanged += new System.EventHandler(this.ckbProcessReferencePage_CheckedChanged);
            // 
            // cmbVariableFormat
            // 
            resources.ApplyResources(this.cmbVariableFormat, "cmbVariableFormat");
            this.tableLayoutPanel1.SetColumnSpan(this.cmbVariableFormat, 2);
            this.cmbVariableFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVariableFormat.FormattingEnabled = true;
            this.cmbVariableFormat.Items.AddRange(new object[] {
            resources.GetString("cmbVariableFormat.Items"),
            resources.GetString("cmbVariableFormat.Items1")});
            this.cmbVariableFormat.Name = "cmbVariableFormat";
            // 
            // cmbReferencePage
            // 
            resources.ApplyResources(this.cmbReferencePage, "cmbReferencePage");
            this.tableLayoutPanel1.SetColumnSpan(this.cmbReferencePage, 2);
            this.cmbReferencePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReferencePage.FormattingEnabled = true;
            this.cmbReferencePage.Items.AddRange(new object[] {
            resources.GetString("cmbReferencePage.Items"),
            resources.GetString("cmbReferencePage.Items1"),
            resources.GetString("cmbReferencePage.Items2")});
            this.cmbReferencePage.Name = "cmbReferencePage";
            // 
            // ckbProcessElementAttributeValues
            // 
            resources.ApplyResources(this.ckbProcessElementAttributeValues, "ckbProcessElementAttributeValues");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessElementAttributeValues, 2);
            this.ckbProcessElementAttributeValues.Name = "ckbProcessElementAttributeValues";
            this.ckbProcessElementAttributeValues.UseVisualStyleBackColor = true;
            // 
            // ckProcessExternalXrefs
            // 
            resources.ApplyResources(this.ckProcessExternalXrefs, "ckProcessExternalXrefs");
            this.tableLayoutPanel1.SetColumnSpan(this.ckProcessExternalXrefs, 2);
            this.ckProcessExternalXrefs.Name = "ckProcessExternalXrefs";
            this.ckProcessExternalXrefs.UseVisualStyleBackColor = true;
            // 
            // CommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "CommonSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }	
}
