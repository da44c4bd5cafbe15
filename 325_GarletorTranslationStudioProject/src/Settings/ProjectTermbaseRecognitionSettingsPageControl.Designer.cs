using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	partial class ProjectTermbaseRecognitionSettingsPageControl
	{
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectTermbaseRecognitionSettingsPageControl));
            this._searchSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._allowOverlappingTermsCheckBox = new System.Windows.Forms.CheckBox();
            this._showWithNoAvailableTranslationCheckBox = new System.Windows.Forms.CheckBox();
            this._searchDepthTrackBar = new System.Windows.Forms.TrackBar();
            this._minimumMatchValueTrackBar = new System.Windows.Forms.TrackBar();
            this._searchDepthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._minimumMatchValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._repetitionThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._recognizeTwoLetterTermsCheckBox = new System.Windows.Forms.CheckBox();
            this._searchDepthLabel = new System.Windows.Forms.Label();
            this._minimumMatchValueLabel = new System.Windows.Forms.Label();
            this._repetitionThresholdLabel = new System.Windows.Forms.Label();
            this._repetitionThresholdTrackBar = new System.Windows.Forms.TrackBar();
            this._showSynonymsCheckBox = new System.Windows.Forms.CheckBox();
            this._matchCaseTermsCheckBox = new System.Windows.Forms.CheckBox();
            this._searchOrderGroupBox = new System.Windows.Forms.GroupBox();
            this._searchModeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._hierarchicalRadioButton = new System.Windows.Forms.RadioButton();
            this._parallelRadioButton = new System.Windows.Forms.RadioButton();
            this._sequentialRadioButton = new System.Windows.Forms.RadioButton();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._searchSettingsGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._searchDepthTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minimumMatchValueTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._searchDepthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minimumMatchValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repetitionThresholdNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repetitionThresholdTrackBar)).BeginInit();
            this._searchOrderGroupBox.SuspendLayout();
            this._searchModeTableLayoutPanel.SuspendLayout();
            this._mainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _searchSettingsGroupBox
            // 
            resources.ApplyResources(this._searchSettingsGroupBox, "_searchSettingsGroupBox");
            this._searchSettingsGroupBox.Controls.Add(this.tableLayoutPanel1);
            this._searchSettingsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            this._searchSettingsGroupBox.Name = "_searchSettingsGroupBox";
            this._searchSettingsGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._allowOverlappingTermsCheckBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._showWithNoAvailableTranslationCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._searchDepthTrackBar, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this._minimumMatchValueTrackBar, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this._searchDepthNumericUpDown, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this._minimumMatchValueNumericUpDown, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this._repetitionThresholdNumericUpDown, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this._recognizeTwoLetterTermsCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._searchDepthLabel, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this._minimumMatchValueLabel, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this._repetitionThresholdLabel, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this._repetitionThresholdTrackBar, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this._showSynonymsCheckBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._matchCaseTermsCheckBox, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _allowOverlappingTermsCheckBox
            // 
            resources.ApplyResources(this._allowOverlappingTermsCheckBox, "_allowOverlappingTermsCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._allowOverlappingTermsCheckBox, 3);
            this._allowOverlappingTermsCheckBox.Name = "_allowOverlappingTermsCheckBox";
            this._allowOverlappingTermsCheckBox.UseVisualStyleBackColor = true;
            this._allowOverlappingTermsCheckBox.CheckedChanged += new System.EventHandler(this._allowOverlappingTermsCheckBox_CheckedChanged);
            // 
            // _showWithNoAvailableTranslationCheckBox
            // 
            resources.ApplyResources(this._showWithNoAvailableTranslationCheckBox, "_showWithNoAvailableTranslationCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._showWithNoAvailableTranslationCheckBox, 3);
            this._showWithNoAvailableTranslationCheckBox.Name = "_showWithNoAvailableTranslationCheckBox";
            this._showWithNoAvailableTranslationCheckBox.UseVisualStyleBackColor = true;
            this._showWithNoAvailableTranslationCheckBox.CheckedChanged += new System.EventHandler(this._showWithNoAvailableTranslationCheckBox_CheckedChanged);
            // 
            // _searchDepthTrackBar
            // 
            resources.ApplyResources(this._searchDepthTrackBar, "_searchDepthTrackBar");
            this._searchDepthTrackBar.Maximum = 999;
            this._searchDepthTrackBar.Minimum = 10;
            this._searchDepthTrackBar.Name = "_searchDepthTrackBar";
            this.tableLayoutPanel1.SetRowSpan(this._searchDepthTrackBar, 2);
            this._searchDepthTrackBar.TickFrequency = 100;
            this._searchDepthTrackBar.Value = 50;
            this._searchDepthTrackBar.ValueChanged += new System.EventHandler(this._searchDepthTrackBar_ValueChanged);
            // 
            // _minimumMatchValueTrackBar
            // 
            resources.ApplyResources(this._minimumMatchValueTrackBar, "_minimumMatchValueTrackBar");
            this._minimumMatchValueTrackBar.BackColor = System.Drawing.SystemColors.Control;
            this._minimumMatchValueTrackBar.Maximum = 100;
            this._minimumMatchValueTrackBar.Minimum = 30;
            this._minimumMatchValueTrackBar.Name = "_minimumMatchValueTrackBar";
            this.tableLayoutPanel1.SetRowSpan(this._minimumMatchValueTrackBar, 2);
            this._minimumMatchValueTrackBar.TickFrequency = 10;
            this._minimumMatchValueTrackBar.Value = 50;
            this._minimumMatchValueTrackBar.ValueChanged += new System.EventHandler(this._minimumMatchValueTrackBar_ValueChanged);
            // 
            // _searchDepthNumericUpDown
            // 
            resources.ApplyResources(this._searchDepthNumericUpDown, "_searchDepthNumericUpDown");
            this._searchDepthNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this._searchDepthNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._searchDepthNumericUpDown.Name = "_searchDepthNumericUpDown";
            this._searchDepthNumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._searchDepthNumericUpDown.ValueChanged += new System.EventHandler(this._searchDepthNumericUpDown_ValueChanged);
            // 
            // _minimumMatchValueNumericUpDown
            // 
            resources.ApplyResources(this._minimumMatchValueNumericUpDown, "_minimumMatchValueNumericUpDown");
            this._minimumMatchValueNumericUpDown.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this._minimumMatchValueNumericUpDown.Name = "_minimumMatchValueNumericUpDown";
            this._minimumMatchValueNumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._minimumMatchValueNumericUpDown.ValueChanged += new System.EventHandler(this._minimumMatchValueNumericUpDown_ValueChanged);
            // 
            // _repetitionThresholdNumericUpDown
            // 
            resources.ApplyResources(this._repetitionThresholdNumericUpDown, "_repetitionThresholdNumericUpDown");
            this._repetitionThresholdNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._repetitionThresholdNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._repetitionThresholdNumericUpDown.Name = "_repetitionThresholdNumericUpDown";
            this._repetitionThresholdNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._repetitionThresholdNumericUpDown.ValueChanged += new System.EventHandler(this._repetitionThresholdNumericUpDown_ValueChanged);
            // 
            // _recognizeTwoLetterTermsCheckBox
            // 
            resources.ApplyResources(this._recognizeTwoLetterTermsCheckBox, "_recognizeTwoLetterTermsCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._recognizeTwoLetterTermsCheckBox, 3);
            this._recognizeTwoLetterTermsCheckBox.Name = "_recognizeTwoLetterTermsCheckBox";
            this._recognizeTwoLetterTermsCheckBox.UseVisualStyleBackColor = true;
            this._recognizeTwoLetterTermsCheckBox.CheckedChanged += new System.EventHandler(this._recognizeTwoLetterTermsCheckBox_CheckedChanged);
            //
            // _searchDepthLabel
            //
            resources.ApplyResources(this._searchDepthLabel, "_searchDepthLabel");
            this._searchDepthLabel.Name = "_searchDepthLabel";
            //
            // _minimumMatchValueLabel
            // 
            resources.ApplyResources(this._minimumMatchValueLabel, "_minimumMatchValueLabel");
            this._minimumMatchValueLabel.Name = "_minimumMatchValueLabel";
            //
            // _repetitionThresholdLabel
            //
            resources.ApplyResources(this._repetitionThresholdLabel, "_repetitionThresholdLabel");
            this._repetitionThresholdLabel.Name = "_repetitionThresholdLabel";
            // 
            // _repetitionThresholdTrackBar
            // 
            resources.ApplyResources(this._repetitionThresholdTrackBar, "_repetitionThresholdTrackBar");
            this._repetitionThresholdTrackBar.Maximum = 20;
            this._repetitionThresholdTrackBar.Minimum = 2;
            this._repetitionThresholdTrackBar.Name = "_repetitionThresholdTrackBar";
            this.tableLayoutPanel1.SetRowSpan(this._repetitionThresholdTrackBar, 2);
            this._repetitionThresholdTrackBar.Value = 10;
            this._repetitionThresholdTrackBar.ValueChanged += new System.EventHandler(this._repetitionThresholdTrackBar_ValueChanged);
            // 
            // _showSynonymsCheckBox
            // 
            resources.ApplyResources(this._showSynonymsCheckBox, "_showSynonymsCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._showSynonymsCheckBox, 3);
            this._showSynonymsCheckBox.Name = "_showSynonymsCheckBox";
            this._showSynonymsCheckBox.UseVisualStyleBackColor = true;
            this._showSynonymsCheckBox.CheckedChanged += new System.EventHandler(this._showSynonymsCheckBox_CheckedChanged);
            // 
            // _matchCaseTermsCheckBox
            // 
            resources.ApplyResources(this._matchCaseTermsCheckBox, "_matchCaseTermsCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._matchCaseTermsCheckBox, 3);
            this._matchCaseTermsCheckBox.Name = "_matchCaseTermsCheckBox";
            this._matchCaseTermsCheckBox.UseVisualStyleBackColor = true;
            this._matchCaseTermsCheckBox.CheckedChanged += new System.EventHandler(this._onlyExactMatchTermsCheckBox_CheckedChanged);
            //
            // _searchOrderGroupBox
            //
            resources.ApplyResources(this._searchOrderGroupBox, "_searchOrderGroupBox");
            this._searchOrderGroupBox.Controls.Add(this._searchModeTableLayoutPanel);
            this._searchOrderGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            this._searchOrderGroupBox.Name = "_searchOrderGroupBox";
            this._searchOrderGroupBox.TabStop = false;
            // 
            // _searchModeTableLayoutPanel
            // 
            resources.ApplyResources(this._searchModeTableLayoutPanel, "_searchModeTableLayoutPanel");
            this._searchModeTableLayoutPanel.Controls.Add(this._hierarchicalRadioButton, 0, 0);
            this._searchModeTableLayoutPanel.Controls.Add(this._parallelRadioButton, 0, 1);
            this._searchModeTableLayoutPanel.Controls.Add(this._sequentialRadioButton, 0, 2);
            this._searchModeTableLayoutPanel.Name = "_searchModeTableLayoutPanel";
            // 
            // _hierarchicalRadioButton
            // 
            resources.ApplyResources(this._hierarchicalRadioButton, "_hierarchicalRadioButton");
            this._hierarchicalRadioButton.Name = "_hierarchicalRadioButton";
            this._hierarchicalRadioButton.UseVisualStyleBackColor = true;
            this._hierarchicalRadioButton.CheckedChanged += new System.EventHandler(this._hierarchicalRadioButton_CheckedChanged);
            // 
            // _parallelRadioButton
            // 
            resources.ApplyResources(this._parallelRadioButton, "_parallelRadioButton");
            this._parallelRadioButton.Name = "_parallelRadioButton";
            this._parallelRadioButton.UseVisualStyleBackColor = true;
            this._parallelRadioButton.CheckedChanged += new System.EventHandler(this._parallelRadioButton_CheckedChanged);
            // 
            // _sequentialRadioButton
            // 
            resources.ApplyResources(this._sequentialRadioButton, "_sequentialRadioButton");
            this._sequentialRadioButton.Checked = true;
            this._sequentialRadioButton.Name = "_sequentialRadioButton";
            this._sequentialRadioButton.TabStop = true;
            this._sequentialRadioButton.UseVisualStyleBackColor = true;
            this._sequentialRadioButton.CheckedChanged += new System.EventHandler(this._sequentialRadioButton_CheckedChanged);
            //
            // _mainTableLayoutPanel
            //
            resources.ApplyResources(this._mainTableLayoutPanel, "_mainTableLayoutPanel");
            this._mainTableLayoutPanel.Controls.Add(this._searchSettingsGroupBox, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._searchOrderGroupBox, 0, 1);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            // 
            // ProjectTermbaseRecognitionSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.Name = "ProjectTermbaseRecognitionSettingsPageControl";
            this._searchSettingsGroupBox.ResumeLayout(false);
            this._searchSettingsGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._searchDepthTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minimumMatchValueTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._searchDepthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minimumMatchValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repetitionThresholdNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repetitionThresholdTrackBar)).EndInit();
            this._searchOrderGroupBox.ResumeLayout(false);
            this._searchOrderGroupBox.PerformLayout();
            this._searchModeTableLayoutPanel.ResumeLayout(false);
            this._searchModeTableLayoutPanel.PerformLayout();
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._mainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
		}

        private GroupBox _searchSettingsGroupBox;
        private Label _searchDepthLabel;
        private Label _minimumMatchValueLabel;
        private NumericUpDown _minimumMatchValueNumericUpDown;
        private NumericUpDown _searchDepthNumericUpDown;
        private TrackBar _searchDepthTrackBar;
        private TrackBar _minimumMatchValueTrackBar;
        private CheckBox _showWithNoAvailableTranslationCheckBox;
        private GroupBox _searchOrderGroupBox;
        private RadioButton _parallelRadioButton;
        private RadioButton _sequentialRadioButton;
        private RadioButton _hierarchicalRadioButton;
        private TableLayoutPanel _searchModeTableLayoutPanel;
        private TableLayoutPanel _mainTableLayoutPanel;
        private CheckBox _recognizeTwoLetterTermsCheckBox;
        private Label _repetitionThresholdLabel;
        private NumericUpDown _repetitionThresholdNumericUpDown;
        private TrackBar _repetitionThresholdTrackBar;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox _allowOverlappingTermsCheckBox;
        private CheckBox _matchCaseTermsCheckBox;
        private CheckBox _showSynonymsCheckBox;
        #endregion
    }
}
