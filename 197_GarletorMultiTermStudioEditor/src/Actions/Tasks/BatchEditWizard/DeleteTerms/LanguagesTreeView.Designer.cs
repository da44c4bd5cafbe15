using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.DeleteTerms
{

    partial class LanguagesTreeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private FixedCheckTreeView _languagesTreeView;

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
            this._languagesTreeView = new Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors.FixedCheckTreeView();
            this.SuspendLayout();
            // 
            // _languagesTreeView
            // 
            this._languagesTreeView.BackColor = System.Drawing.SystemColors.MenuBar;
            this._languagesTreeView.CheckBoxes = true;
            this._languagesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._languagesTreeView.Location = new System.Drawing.Point(0, 0);
            this._languagesTreeView.Margin = new System.Windows.Forms.Padding(1);
            this._languagesTreeView.Name = "_languagesTreeView";
            this._languagesTreeView.Size = new System.Drawing.Size(264, 249);
            this._languagesTreeView.TabIndex = 2;
            this._languagesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._languagesTreeView_AfterSelect);
            // 
            // LanguagesTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._languagesTreeView);
            this.Name = "LanguagesTreeView";
            this.Size = new System.Drawing.Size(264, 249);
            this.ResumeLayout(false);
        }
    }
}
