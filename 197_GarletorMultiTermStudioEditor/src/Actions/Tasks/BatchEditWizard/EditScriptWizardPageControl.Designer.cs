using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    partial class EditScriptWizardPageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditScriptWizardPageControl));
            this._loadButton = new System.Windows.Forms.Button();
            this._filterLabel = new System.Windows.Forms.Label();
            this._actionsLabel = new System.Windows.Forms.Label();
            this._saveButton = new System.Windows.Forms.Button();
            this._loadSaveTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this._topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._filterSelectControl = new Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.FilterSelectControl();
            this._bottomPanel = new System.Windows.Forms.Panel();
            this._middleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._editActionListControl = new Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionListControl();
            this._loadSaveTableLayout.SuspendLayout();
            this._topTableLayoutPanel.SuspendLayout();
            this._bottomPanel.SuspendLayout();
            this._middleTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _loadButton
            // 
            resources.ApplyResources(this._loadButton, "_loadButton");
            this._loadButton.Name = "_loadButton";
            this._loadButton.UseVisualStyleBackColor = true;
            // 
            // _filterLabel
            // 
            resources.ApplyResources(this._filterLabel, "_filterLabel");
            this._filterLabel.Name = "_filterLabel";
            // 
            // _actionsLabel
            // 
            resources.ApplyResources(this._actionsLabel, "_actionsLabel");
            this._topTableLayoutPanel.SetColumnSpan(this._actionsLabel, 2);
            this._actionsLabel.Name = "_actionsLabel";
            // 
            // _saveButton
            // 
            resources.ApplyResources(this._saveButton, "_saveButton");
            this._saveButton.Name = "_saveButton";
            this._saveButton.UseVisualStyleBackColor = true;
            // 
            // _loadSaveTableLayout
            // 
            resources.ApplyResources(this._loadSaveTableLayout, "_loadSaveTableLayout");
            this._loadSaveTableLayout.Controls.Add(this._saveButton, 1, 0);
            this._loadSaveTableLayout.Controls.Add(this._loadButton, 0, 0);
            this._loadSaveTableLayout.Name = "_loadSaveTableLayout";
            // 
            // _topTableLayoutPanel
            // 
            resources.ApplyResources(this._topTableLayoutPanel, "_topTableLayoutPanel");
            this._topTableLayoutPanel.Controls.Add(this._actionsLabel, 0, 2);
            this._topTableLayoutPanel.Controls.Add(this._filterLabel, 0, 0);
            this._topTableLayoutPanel.Controls.Add(this._filterSelectControl, 1, 0);
            this._topTableLayoutPanel.Name = "_topTableLayoutPanel";
            // 
            // _filterSelectControl
            // 
            resources.ApplyResources(this._filterSelectControl, "_filterSelectControl");
            this._filterSelectControl.Name = "_filterSelectControl";
            this._filterSelectControl.SelectedFilter = null;
            // 
            // _bottomPanel
            // 
            resources.ApplyResources(this._bottomPanel, "_bottomPanel");
            this._bottomPanel.Controls.Add(this._loadSaveTableLayout);
            this._bottomPanel.Name = "_bottomPanel";
            // 
            // _middleTableLayoutPanel
            // 
            resources.ApplyResources(this._middleTableLayoutPanel, "_middleTableLayoutPanel");
            this._middleTableLayoutPanel.Controls.Add(this._editActionListControl, 0, 0);
            this._middleTableLayoutPanel.Name = "_middleTableLayoutPanel";
            // 
            // _editActionListControl
            // 
            resources.ApplyResources(this._editActionListControl, "_editActionListControl");
            this._editActionListControl.Name = "_editActionListControl";
            // 
            // EditScriptWizardPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._middleTableLayoutPanel);
            this.Controls.Add(this._topTableLayoutPanel);
            this.Controls.Add(this._bottomPanel);
            this.Name = "EditScriptWizardPageControl";
            this._loadSaveTableLayout.ResumeLayout(false);
            this._loadSaveTableLayout.PerformLayout();
            this._topTableLayoutPanel.ResumeLayout(false);
            this._topTableLayoutPanel.PerformLayout();
            this._bottomPanel.ResumeLayout(false);
            this._bottomPanel.PerformLayout();
            this._middleTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button _loadButton;
        private FilterSelectControl _filterSelectControl;
        private EditActionListControl _editActionListControl;
        private Label _filterLabel;
        private Label _actionsLabel;
        private Button _saveButton;
        private TableLayoutPanel _loadSaveTableLayout;
        private TableLayoutPanel _topTableLayoutPanel;
        private Panel _bottomPanel;
        private TableLayoutPanel _middleTableLayoutPanel;
    }
}
