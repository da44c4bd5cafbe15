using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    partial class SearchReplaceEditActionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.
        /// </param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchReplaceEditActionControl));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._replaceTextBox = new System.Windows.Forms.TextBox();
            this._findLabel = new System.Windows.Forms.Label();
            this._replaceLabel = new System.Windows.Forms.Label();
            this._findTextBox = new System.Windows.Forms.TextBox();
            this._searchInGroupBox = new System.Windows.Forms.GroupBox();
            this.fieldsTreeView1 = new FieldsTreeView();
            this._searchInFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._entrieRadioButton = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._fieldsRadioButton = new System.Windows.Forms.RadioButton();
            this._optionsGroupBox = new System.Windows.Forms.GroupBox();
            this._wholeWordchcheckBox = new System.Windows.Forms.CheckBox();
            this._useRegExCheckBox = new System.Windows.Forms.CheckBox();
            this._matchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel.SuspendLayout();
            this._searchInGroupBox.SuspendLayout();
            this._searchInFlowLayoutPanel.SuspendLayout();
            this._optionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this._replaceTextBox, 0, 3);
            this.tableLayoutPanel.Controls.Add(this._findLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this._replaceLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this._findTextBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this._searchInGroupBox, 0, 4);
            this.tableLayoutPanel.Controls.Add(this._optionsGroupBox, 0, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // _replaceTextBox
            // 
            resources.ApplyResources(this._replaceTextBox, "_replaceTextBox");
            this._replaceTextBox.Name = "_replaceTextBox";
            // 
            // _findLabel
            // 
            resources.ApplyResources(this._findLabel, "_findLabel");
            this._findLabel.Name = "_findLabel";
            // 
            // _replaceLabel
            // 
            resources.ApplyResources(this._replaceLabel, "_replaceLabel");
            this._replaceLabel.Name = "_replaceLabel";
            // 
            // _findTextBox
            // 
            resources.ApplyResources(this._findTextBox, "_findTextBox");
            this._findTextBox.Name = "_findTextBox";
            // 
            // _searchInGroupBox
            // 
            resources.ApplyResources(this._searchInGroupBox, "_searchInGroupBox");
            this._searchInGroupBox.Controls.Add(this.fieldsTreeView1);
            this._searchInGroupBox.Controls.Add(this._searchInFlowLayoutPanel);
            this._searchInGroupBox.Name = "_searchInGroupBox";
            this._searchInGroupBox.TabStop = false;
            // 
            // fieldsTreeView1
            // 
            resources.ApplyResources(this.fieldsTreeView1, "fieldsTreeView1");
            this.fieldsTreeView1.Name = "fieldsTreeView1";
            // 
            // _searchInFlowLayoutPanel
            // 
            resources.ApplyResources(this._searchInFlowLayoutPanel, "_searchInFlowLayoutPanel");
            this._searchInFlowLayoutPanel.Controls.Add(this._entrieRadioButton);
            this._searchInFlowLayoutPanel.Controls.Add(this.flowLayoutPanel1);
            this._searchInFlowLayoutPanel.Controls.Add(this._fieldsRadioButton);
            this._searchInFlowLayoutPanel.Name = "_searchInFlowLayoutPanel";
            this._searchInFlowLayoutPanel.TabStop = true;
            // 
            // _entrieRadioButton
            // 
            resources.ApplyResources(this._entrieRadioButton, "_entrieRadioButton");
            this._entrieRadioButton.Name = "_entrieRadioButton";
            this._entrieRadioButton.TabStop = true;
            this._entrieRadioButton.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // _fieldsRadioButton
            // 
            resources.ApplyResources(this._fieldsRadioButton, "_fieldsRadioButton");
            this._fieldsRadioButton.Name = "_fieldsRadioButton";
            this._fieldsRadioButton.TabStop = true;
            this._fieldsRadioButton.UseVisualStyleBackColor = true;
            this._fieldsRadioButton.CheckedChanged += _fieldsRadioButton_CheckedChanged;
            // 
            // _optionsGroupBox
            // 
            resources.ApplyResources(this._optionsGroupBox, "_optionsGroupBox");
            this._optionsGroupBox.Controls.Add(this._wholeWordchcheckBox);
            this._optionsGroupBox.Controls.Add(this._useRegExCheckBox);
            this._optionsGroupBox.Controls.Add(this._matchCaseCheckBox);
            this._optionsGroupBox.Name = "_optionsGroupBox";
            this._optionsGroupBox.TabStop = false;
            // 
            // _wholeWordchcheckBox
            // 
            resources.ApplyResources(this._wholeWordchcheckBox, "_wholeWordchcheckBox");
            this._wholeWordchcheckBox.Name = "_wholeWordchcheckBox";
            this._wholeWordchcheckBox.UseVisualStyleBackColor = true;
            // 
            // _useRegExCheckBox
            // 
            resources.ApplyResources(this._useRegExCheckBox, "_useRegExCheckBox");
            this._useRegExCheckBox.Name = "_useRegExCheckBox";
            this._useRegExCheckBox.UseVisualStyleBackColor = true;
            // 
            // _matchCaseCheckBox
            // 
            resources.ApplyResources(this._matchCaseCheckBox, "_matchCaseCheckBox");
            this._matchCaseCheckBox.Name = "_matchCaseCheckBox";
            this._matchCaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // SearchReplaceEditActionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SearchReplaceEditActionControl";            
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this._searchInGroupBox.ResumeLayout(false);
            this._searchInGroupBox.PerformLayout();
            this._searchInFlowLayoutPanel.ResumeLayout(false);
            this._searchInFlowLayoutPanel.PerformLayout();
            this._optionsGroupBox.ResumeLayout(false);
            this._optionsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private TableLayoutPanel tableLayoutPanel;
        private Label _findLabel;
        private Label _replaceLabel;
        private TextBox _findTextBox;
        private GroupBox _searchInGroupBox;
        private FlowLayoutPanel _searchInFlowLayoutPanel;
        private RadioButton _entrieRadioButton;
        private GroupBox _optionsGroupBox;
        private CheckBox _matchCaseCheckBox;
        private CheckBox _useRegExCheckBox;
        private TextBox _replaceTextBox;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton _fieldsRadioButton;
        private FieldsTreeView fieldsTreeView1;        
        private CheckBox _wholeWordchcheckBox;
    }
}
