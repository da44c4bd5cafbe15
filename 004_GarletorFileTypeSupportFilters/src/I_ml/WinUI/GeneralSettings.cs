/*
 * A WinForms control that shows and edits one CommonSettings object through seven check boxes and
 * two drop-down lists. The constructor builds the controls and fills both lists. Assigning
 * Settings stores the object, and UpdateUI then copies every value into the controls. After that,
 * each change handler writes its own value straight back into that same object, so the control
 * holds no separate copy and there is no save step here.
 */
using System;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo;
using Garletor.FileTypeSupport.Filters.Icml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Iсml.WinUI
{
    public class GeneralSettings : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        private CommonSettings _settings;
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupbox1;
        private ComboBox cbl_HyperlinkExtractionType;
        private Label label1;
        private CheckBox cb_CrossReference;
        private Label label2;
        private CheckBox cb_HiddenContional;
        private CheckBox cb_DiscretionaryHyphen;
        private CheckBox cb_DiscretionaryLineBreak;
        private ComboBox cbl_FileInfo;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox cb_Skiptrackingkerning;
        private CheckBox cb_ChangesTracking;
        private CheckBox cb_CompatibilityCheck;

        public GeneralSettings()
        {
            // Must run first: it creates the combo boxes and sets the Name values that
            // LoadComboboxItems switches on.
            InitializeComponent();
            LoadComboboxItems(cbl_HyperlinkExtractionType.Name);
            LoadComboboxItems(cbl_FileInfo.Name);
        }

        /// <summary>
        /// _settings must already be assigned. Setting Checked or SelectedIndex fires the change
        /// handlers, which write the same value back, so the settings end up unchanged.
        /// </summary>
        public void UpdateUI()
        {
            cb_CompatibilityCheck.Checked = _settings.ProcessWithoutCompatibilityCheck;
            cb_CrossReference.Checked = _settings.ExtractCrossReferenceFormat;
            cb_HiddenContional.Checked = _settings.ExtractHiddenConditionalText;
            cb_DiscretionaryHyphen.Checked = _settings.ExtractDiscretionaryHyphens;
            cb_DiscretionaryLineBreak.Checked = _settings.ExtractDiscretionaryLineBreaks;
            cb_ChangesTracking.Checked = _settings.ProcessFilesWithChangesTrackingEnabled;
            cb_Skiptrackingkerning.Checked = _settings.SkipTrackingAndKerning;
            // The index is the enum's integer value, so item positions must match that numbering;
            // for example, a mode with value 2 selects the third item that LoadComboboxItems
            // added.
            cbl_FileInfo.SelectedIndex = (int)_settings.FileInformationExtractMode;
            cbl_HyperlinkExtractionType.SelectedIndex = (int)_settings.HyperlinkExtractMode;
        }

        /// <summary>
        /// Fills the list whose control name is given, and any other name adds nothing. Each item's
        /// text comes from the enum's Description extension through ComboboxItem.ToString.
        /// </summary>
        private void LoadComboboxItems(string type)
        {
            switch (type)
            {
                case "cbl_HyperlinkExtractionType":
                    // Items are added in the order None, Common, All, and UpdateUI relies on that
                    // order when it turns the enum value into an index.
                    cbl_HyperlinkExtractionType.Items.Add(new ComboboxItem<HyperlinkExtractionType>(HyperlinkExtractionType.None, HyperlinkExtractionType.None.Description()));
                    cbl_HyperlinkExtractionType.Items.Add(new ComboboxItem<HyperlinkExtractionType>(HyperlinkExtractionType.Common, HyperlinkExtractionType.Common.Description()));
                    cbl_HyperlinkExtractionType.Items.Add(new ComboboxItem<HyperlinkExtractionType>(HyperlinkExtractionType.All, HyperlinkExtractionType.All.Description()));
                    return;
                case "cbl_FileInfo":
                    // Enum.GetValues returns the values sorted by number, so each list position
                    // follows the enum's numbering.
                    foreach (ContentInfoExtractMode contentInfoExtractMode in Enum.GetValues(typeof(ContentInfoExtractMode)))
                    {
                        cbl_FileInfo.Items.Add(new ComboboxItem<ContentInfoExtractMode>(contentInfoExtractMode, contentInfoExtractMode.Description()));
                    }
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Each check box handler writes only its own property, so the order in which UpdateUI sets
        /// the boxes does not matter.
        /// </summary>
        private void cb_CompatibilityCheck_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessWithoutCompatibilityCheck = cb_CompatibilityCheck.Checked;
        }

        private void cb_CrossReference_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractCrossReferenceFormat = cb_CrossReference.Checked;
        }

        private void cb_HiddenContional_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHiddenConditionalText = cb_HiddenContional.Checked;
        }

        private void cb_DiscretionaryHyphen_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractDiscretionaryHyphens = cb_DiscretionaryHyphen.Checked;
        }

        private void cb_DiscretionaryLineBreak_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractDiscretionaryLineBreaks = cb_DiscretionaryLineBreak.Checked;
        }

        private void cb_Skiptrackingkerning_CheckedChanged(object sender, EventArgs e)
        {
            _settings.SkipTrackingAndKerning = cb_Skiptrackingkerning.Checked;
        }

        private void cbl_HyperlinkExtractionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Takes the typed value from the selected item rather than from the index.
            _settings.HyperlinkExtractMode = (cbl_HyperlinkExtractionType.SelectedItem as ComboboxItem<HyperlinkExtractionType>).Value;
        }

        private void cbl_FileInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings.FileInformationExtractMode = (cbl_FileInfo.SelectedItem as ComboboxItem<ContentInfoExtractMode>).Value;
        }

        private void cb_ChangesTracking_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessFilesWithChangesTrackingEnabled = cb_ChangesTracking.Checked;
        }

        #region IFileTypeSettingsAware<CommonSettings> Members

        public CommonSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                // The field is stored before UpdateUI because UpdateUI reads from it.
                _settings = value;
                UpdateUI();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the check boxes in rows 0 to 6, each spanning two columns, and puts the labels in
        /// rows 7 and 8 with their lists in column 1. Texts and sizes come from ApplyResources.
        /// cb_CrossReference is checked before its handler is attached, so this does not touch the
        /// unset _settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettings));
            groupbox1 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            cb_CompatibilityCheck = new CheckBox();
            cb_Skiptrackingkerning = new CheckBox();
            cb_DiscretionaryLineBreak = new CheckBox();
            cb_DiscretionaryHyphen = new CheckBox();
            cb_HiddenContional = new CheckBox();
            cb_CrossReference = new CheckBox();
            cbl_FileInfo = new ComboBox();
            label2 = new Label();
            label1 = new Label();
            cbl_HyperlinkExtractionType = new ComboBox();
            cb_ChangesTracking = new CheckBox();
            groupbox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupbox1
            // 
            groupbox1.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(groupbox1, "groupbox1");
            groupbox1.Name = "groupbox1";
            groupbox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(cb_CompatibilityCheck, 0, 0);
            tableLayoutPanel1.Controls.Add(cb_Skiptrackingkerning, 0, 5);
            tableLayoutPanel1.Controls.Add(cb_DiscretionaryLineBreak, 0, 4);
            tableLayoutPanel1.Controls.Add(cb_DiscretionaryHyphen, 0, 3);
            tableLayoutPanel1.Controls.Add(cb_HiddenContional, 0, 2);
            tableLayoutPanel1.Controls.Add(cb_CrossReference, 0, 1);
            tableLayoutPanel1.Controls.Add(cbl_FileInfo, 1, 8);
            tableLayoutPanel1.Controls.Add(label2, 0, 8);
            tableLayoutPanel1.Controls.Add(label1, 0, 7);
            tableLayoutPanel1.Controls.Add(cbl_HyperlinkExtractionType, 1, 7);
            tableLayoutPanel1.Controls.Add(cb_ChangesTracking, 0, 6);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_CompatibilityCheck
            // 
            resources.ApplyResources(cb_CompatibilityCheck, "cb_CompatibilityCheck");
            tableLayoutPanel1.SetColumnSpan(cb_CompatibilityCheck, 2);
            cb_CompatibilityCheck.Name = "cb_CompatibilityCheck";
            cb_CompatibilityCheck.UseVisualStyleBackColor = true;
            cb_CompatibilityCheck.CheckedChanged += new EventHandler(cb_CompatibilityCheck_CheckedChanged);
            // 
            // cb_Skiptrackingkerning
            // 
            resources.ApplyResources(cb_Skiptrackingkerning, "cb_Skiptrackingkerning");
            tableLayoutPanel1.SetColumnSpan(cb_Skiptrackingkerning, 2);
            cb_Skiptrackingkerning.Name = "cb_Skiptrackingkerning";
            cb_Skiptrackingkerning.UseVisualStyleBackColor = true;
            cb_Skiptrackingkerning.CheckedChanged += new EventHandler(cb_Skiptrackingkerning_CheckedChanged);
            // 
            // cb_DiscretionaryLineBreak
            // 
            resources.ApplyResources(cb_DiscretionaryLineBreak, "cb_DiscretionaryLineBreak");
            tableLayoutPanel1.SetColumnSpan(cb_DiscretionaryLineBreak, 2);
            cb_DiscretionaryLineBreak.Name = "cb_DiscretionaryLineBreak";
            cb_DiscretionaryLineBreak.UseVisualStyleBackColor = true;
            cb_DiscretionaryLineBreak.CheckedChanged += new EventHandler(cb_DiscretionaryLineBreak_CheckedChanged);
            // 
            // cb_DiscretionaryHyphen
            // 
            resources.ApplyResources(cb_DiscretionaryHyphen, "cb_DiscretionaryHyphen");
            tableLayoutPanel1.SetColumnSpan(cb_DiscretionaryHyphen, 2);
            cb_DiscretionaryHyphen.Name = "cb_DiscretionaryHyphen";
            cb_DiscretionaryHyphen.UseVisualStyleBackColor = true;
            cb_DiscretionaryHyphen.CheckedChanged += new EventHandler(cb_DiscretionaryHyphen_CheckedChanged);
            // 
            // cb_HiddenContional
            // 
            resources.ApplyResources(cb_HiddenContional, "cb_HiddenContional");
            tableLayoutPanel1.SetColumnSpan(cb_HiddenContional, 2);
            cb_HiddenContional.Name = "cb_HiddenContional";
            cb_HiddenContional.UseVisualStyleBackColor = true;
            cb_HiddenContional.CheckedChanged += new EventHandler(cb_HiddenContional_CheckedChanged);
            // 
            // cb_CrossReference
            // 
            resources.ApplyResources(cb_CrossReference, "cb_CrossReference");
            cb_CrossReference.Checked = true;
            cb_CrossReference.CheckState = CheckState.Checked;
            tableLayoutPanel1.SetColumnSpan(cb_CrossReference, 2);
            cb_CrossReference.Name = "cb_CrossReference";
            cb_CrossReference.UseVisualStyleBackColor = true;
            cb_CrossReference.CheckedChanged += new EventHandler(cb_CrossReference_CheckedChanged);
            // 
            // cbl_FileInfo
            // 
            resources.ApplyResources(cbl_FileInfo, "cbl_FileInfo");
            cbl_FileInfo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbl_FileInfo.FormattingEnabled = true;
            cbl_FileInfo.Name = "cbl_FileInfo";
            cbl_FileInfo.SelectedIndexChanged += new EventHandler(cbl_FileInfo_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // cbl_HyperlinkExtractionType
            // 
            resources.ApplyResources(cbl_HyperlinkExtractionType, "cbl_HyperlinkExtractionType");
            cbl_HyperlinkExtractionType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbl_HyperlinkExtractionType.FormattingEnabled = true;
            cbl_HyperlinkExtractionType.Name = "cbl_HyperlinkExtractionType";
            cbl_HyperlinkExtractionType.SelectedIndexChanged += new EventHandler(cbl_HyperlinkExtractionType_SelectedIndexChanged);
            // 
            // cb_ChangesTracking
            // 
            resources.ApplyResources(cb_ChangesTracking, "cb_ChangesTracking");
            tableLayoutPanel1.SetColumnSpan(cb_ChangesTracking, 2);
            cb_ChangesTracking.Name = "cb_ChangesTracking";
            cb_ChangesTracking.UseVisualStyleBackColor = true;
            cb_ChangesTracking.CheckedChanged += new EventHandler(cb_ChangesTracking_CheckedChanged);
            // 
            // GeneralSettings
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupbox1);
            Name = "GeneralSettings";
            groupbox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
