using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    partial class FieldsTreeView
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FieldsTreeView));
            this._fieldsTreeView = new FixedCheckTreeView();
            this.tableLayoutPanel = new TableLayoutPanel();
            this._languagesTreeView = new FixedCheckTreeView();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _fieldsTreeView
            // 
            this._fieldsTreeView.BackColor = SystemColors.MenuBar;
            this._fieldsTreeView.CheckBoxes = true;
            resources.ApplyResources(this._fieldsTreeView, "_fieldsTreeView");
            this._fieldsTreeView.Name = "_fieldsTreeView";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this._fieldsTreeView, 1, 0);
            this.tableLayoutPanel.Controls.Add(this._languagesTreeView, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // _languagesTreeView
            // 
            this._languagesTreeView.BackColor = SystemColors.MenuBar;
            this._languagesTreeView.CheckBoxes = true;
            resources.ApplyResources(this._languagesTreeView, "_languagesTreeView");
            this._languagesTreeView.Name = "_languagesTreeView";
            // 
            // FieldsTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;            
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FieldsTreeView";
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private FixedCheckTreeView _fieldsTreeView;
        private TableLayoutPanel tableLayoutPanel;
        private FixedCheckTreeView _languagesTreeView;
    }
}
