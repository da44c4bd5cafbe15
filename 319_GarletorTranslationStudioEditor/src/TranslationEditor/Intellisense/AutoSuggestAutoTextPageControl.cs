/*
 * Hosts a language drop-down above an auto-text editor and keeps the two in step.
 * InitializeComponent subscribes to the drop-down's selection change. Later selections reach the
 * handler, which passes the language to the editor and rewrites the caption label. AutoTextEntries
 * hands the entries to the editor, then moves the drop-down to whatever language the editor
 * reports.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    public class AutoSuggestAutoTextPageControl : UserControl
    {
        public AutoSuggestAutoTextPageControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates _comboBoxLanguages; the en-us default
            // is chosen only after the list is set up.
            AutoSuggestLanguages.SetupLanguagesComboBox(_comboBoxLanguages);

            _comboBoxLanguages.SelectedLanguage = new Language("en-us");
        }

        private void _comboBoxLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            _autoTextControl.CurrentLanguage = _comboBoxLanguages.SelectedLanguage;
            // The caption resource receives the selected language's display name as its only
            // format argument.
            _labelAutoTextEntries.Text = String.Format(StringResources.AutoSuggestAutoTextControl_LabelEnter, _comboBoxLanguages.SelectedLanguage.DisplayName);
        }

        /// <summary>
        /// Hidden from the property grid and kept out of designer-generated code, so entries are
        /// set only at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutoTextEntries
        {
            get { return _autoTextControl.AutoTextEntries; }
            set
            {
                _autoTextControl.AutoTextEntries = value;
                // Compares culture names rather than Language instances, so an equal language
                // already shown leaves the drop-down untouched.
                if (_comboBoxLanguages.SelectedLanguage.CultureInfo.Name != _autoTextControl.CurrentLanguage.CultureInfo.Name)
                    _comboBoxLanguages.SelectedLanguage = _autoTextControl.CurrentLanguage;
            }
        }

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

        #region Component Designer generated code - Do not delete

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoSuggestAutoTextPageControl));
            _mainGroupBox = new System.Windows.Forms.GroupBox();
            _mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _labelAutoTextEntries = new System.Windows.Forms.Label();
            _comboBoxLanguages = new Garletor.Platform.UI.FlagsComboBox();
            _autoTextControl = new AutoSuggestAutoTextControl();
            _targetLanguageLabel = new System.Windows.Forms.Label();
            _mainGroupBox.SuspendLayout();
            _mainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainGroupBox
            // 
            resources.ApplyResources(_mainGroupBox, "_mainGroupBox");
            _mainGroupBox.Controls.Add(_mainTableLayoutPanel);
            _mainGroupBox.Name = "_mainGroupBox";
            _mainGroupBox.TabStop = false;
            // 
            // _mainTableLayoutPanel
            // 
            resources.ApplyResources(_mainTableLayoutPanel, "_mainTableLayoutPanel");
            _mainTableLayoutPanel.Controls.Add(_labelAutoTextEntries, 0, 1);
            _mainTableLayoutPanel.Controls.Add(_comboBoxLanguages, 1, 0);
            _mainTableLayoutPanel.Controls.Add(_autoTextControl, 0, 2);
            _mainTableLayoutPanel.Controls.Add(_targetLanguageLabel, 0, 0);
            _mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            // 
            // _labelAutoTextEntries
            // 
            resources.ApplyResources(_labelAutoTextEntries, "_labelAutoTextEntries");
            _mainTableLayoutPanel.SetColumnSpan(_labelAutoTextEntries, 2);
            _labelAutoTextEntries.Name = "_labelAutoTextEntries";
            // 
            // _comboBoxLanguages
            // 
            _comboBoxLanguages.DisplayMember = "DisplayName";
            resources.ApplyResources(_comboBoxLanguages, "_comboBoxLanguages");
            _comboBoxLanguages.DrawMode = DrawMode.OwnerDrawFixed;
            _comboBoxLanguages.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBoxLanguages.FormattingEnabled = true;
            _comboBoxLanguages.Name = "_comboBoxLanguages";
            _comboBoxLanguages.SelectedLanguage = ((Language)(resources.GetObject("_comboBoxLanguages.SelectedLanguage")));
            _comboBoxLanguages.ShouldSort = true;
            _comboBoxLanguages.ValueMember = "lcid";
            _comboBoxLanguages.SelectedIndexChanged += _comboBoxLanguages_SelectedIndexChanged;
            // 
            // _autoTextControl
            // 
            _autoTextControl.AutoTextEntries = "";
            _mainTableLayoutPanel.SetColumnSpan(_autoTextControl, 2);
            _autoTextControl.CurrentLanguage = ((Language)(resources.GetObject("_autoTextControl.CurrentLanguage")));
            resources.ApplyResources(_autoTextControl, "_autoTextControl");
            _autoTextControl.InteractiveAddEntry = false;
            _autoTextControl.Name = "_autoTextControl";
            // 
            // _targetLanguageLabel
            // 
            resources.ApplyResources(_targetLanguageLabel, "_targetLanguageLabel");
            _targetLanguageLabel.Name = "_targetLanguageLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_mainGroupBox);
            Name = "AutoSuggestAutoTextPageControl";
            _mainGroupBox.ResumeLayout(false);
            _mainGroupBox.PerformLayout();
            _mainTableLayoutPanel.ResumeLayout(false);
            _mainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code - Do not delete

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox _mainGroupBox;
        private System.Windows.Forms.Label _targetLanguageLabel;
        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private AutoSuggestAutoTextControl _autoTextControl;
        private Garletor.Platform.UI.FlagsComboBox _comboBoxLanguages;
        private System.Windows.Forms.Label _labelAutoTextEntries;
    }
}
