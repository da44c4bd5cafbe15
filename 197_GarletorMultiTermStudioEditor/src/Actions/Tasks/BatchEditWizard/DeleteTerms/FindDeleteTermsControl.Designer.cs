using System.ComponentModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.DeleteTerms
{

    partial class FindDeleteTermsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private TableLayoutPanel tableLayoutPanel;
        private Label _findLabel;
        private TextBox _findTextBox;
        private GroupBox _optionsGroupBox;
        private CheckBox _wholeWordchcheckBox;
        private CheckBox _useRegExCheckBox;
        private CheckBox _matchCaseCheckBox;
        private GroupBox _searchInGroupBox;
        private FieldsTreeView fieldsTreeView1;
        private FlowLayoutPanel _searchInFlowLayoutPanel;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton _fieldsRadioButton;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._findLabel = new System.Windows.Forms.Label();
            this._findTextBox = new System.Windows.Forms.TextBox();
            this._searchInGroupBox = new System.Windows.Forms.GroupBox();
            this.fieldsTreeView1 = new Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors.FieldsTreeView();
            this._searchInFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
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
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this._findLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this._findTextBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this._optionsGroupBox, 0, 5);
            this.tableLayoutPanel.Controls.Add(this._searchInGroupBox, 0, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(334, 272);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // _findLabel
            // 
            this._findLabel.AutoSize = true;
            this._findLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._findLabel.Location = new System.Drawing.Point(3, 0);
            this._findLabel.Name = "_findLabel";
            this._findLabel.Size = new System.Drawing.Size(72, 13);
            this._findLabel.TabIndex = 0;
            this._findLabel.Text = "&Search terms:";
            // 
            // _findTextBox
            // 
            this._findTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._findTextBox.Location = new System.Drawing.Point(3, 16);
            this._findTextBox.Name = "_findTextBox";
            this._findTextBox.Size = new System.Drawing.Size(328, 20);
            this._findTextBox.TabIndex = 1;
            // 
            // _searchInGroupBox
            // 
            this._searchInGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._searchInGroupBox.Controls.Add(this.fieldsTreeView1);
            this._searchInGroupBox.Controls.Add(this._searchInFlowLayoutPanel);
            this._searchInGroupBox.Location = new System.Drawing.Point(3, 42);
            this._searchInGroupBox.Name = "_searchInGroupBox";
            this._searchInGroupBox.Size = new System.Drawing.Size(328, 134);
            this._searchInGroupBox.TabIndex = 4;
            this._searchInGroupBox.TabStop = false;
            this._searchInGroupBox.Text = "Search &in";
            // 
            // fieldsTreeView1
            // 
            this.fieldsTreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldsTreeView1.Location = new System.Drawing.Point(3, 67);
            this.fieldsTreeView1.Name = "fieldsTreeView1";
            this.fieldsTreeView1.Size = new System.Drawing.Size(319, 74);
            this.fieldsTreeView1.TabIndex = 3;
            // 
            // _searchInFlowLayoutPanel
            // 
            this._searchInFlowLayoutPanel.AutoSize = true;
            this._searchInFlowLayoutPanel.Controls.Add(this.flowLayoutPanel1);
            this._searchInFlowLayoutPanel.Controls.Add(this._fieldsRadioButton);
            this._searchInFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._searchInFlowLayoutPanel.Location = new System.Drawing.Point(0, 19);
            this._searchInFlowLayoutPanel.Name = "_searchInFlowLayoutPanel";
            this._searchInFlowLayoutPanel.Size = new System.Drawing.Size(136, 36);
            this._searchInFlowLayoutPanel.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // _fieldsRadioButton
            // 
            this._fieldsRadioButton.AutoSize = true;
            this._fieldsRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._fieldsRadioButton.Location = new System.Drawing.Point(3, 9);
            this._fieldsRadioButton.Name = "_fieldsRadioButton";
            this._fieldsRadioButton.Size = new System.Drawing.Size(91, 17);
            this._fieldsRadioButton.TabIndex = 0;
            this._fieldsRadioButton.TabStop = true;
            this._fieldsRadioButton.Text = "&Select fields...";
            this._fieldsRadioButton.UseVisualStyleBackColor = true;
            // 
            // _optionsGroupBox
            // 
            this._optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._optionsGroupBox.Controls.Add(this._wholeWordchcheckBox);
            this._optionsGroupBox.Controls.Add(this._useRegExCheckBox);
            this._optionsGroupBox.Controls.Add(this._matchCaseCheckBox);
            this._optionsGroupBox.Location = new System.Drawing.Point(3, 182);
            this._optionsGroupBox.Name = "_optionsGroupBox";
            this._optionsGroupBox.Size = new System.Drawing.Size(328, 87);
            this._optionsGroupBox.TabIndex = 5;
            this._optionsGroupBox.TabStop = false;
            this._optionsGroupBox.Text = "&Options";
            // 
            // _wholeWordchcheckBox
            // 
            this._wholeWordchcheckBox.AutoSize = true;
            this._wholeWordchcheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._wholeWordchcheckBox.Location = new System.Drawing.Point(9, 42);
            this._wholeWordchcheckBox.Name = "_wholeWordchcheckBox";
            this._wholeWordchcheckBox.Size = new System.Drawing.Size(83, 17);
            this._wholeWordchcheckBox.TabIndex = 2;
            this._wholeWordchcheckBox.Text = "&Whole word";
            this._wholeWordchcheckBox.UseVisualStyleBackColor = true;
            // 
            // _useRegExCheckBox
            // 
            this._useRegExCheckBox.AutoSize = true;
            this._useRegExCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._useRegExCheckBox.Location = new System.Drawing.Point(9, 64);
            this._useRegExCheckBox.Name = "_useRegExCheckBox";
            this._useRegExCheckBox.Size = new System.Drawing.Size(133, 17);
            this._useRegExCheckBox.TabIndex = 1;
            this._useRegExCheckBox.Text = "Use regular &expression";
            this._useRegExCheckBox.UseVisualStyleBackColor = true;
            // 
            // _matchCaseCheckBox
            // 
            this._matchCaseCheckBox.AutoSize = true;
            this._matchCaseCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._matchCaseCheckBox.Location = new System.Drawing.Point(9, 19);
            this._matchCaseCheckBox.Name = "_matchCaseCheckBox";
            this._matchCaseCheckBox.Size = new System.Drawing.Size(82, 17);
            this._matchCaseCheckBox.TabIndex = 0;
            this._matchCaseCheckBox.Text = "Match &case";
            this._matchCaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // FindDeleteTermsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FindDeleteTermsControl";
            this.Size = new System.Drawing.Size(334, 272);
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
    }
}
