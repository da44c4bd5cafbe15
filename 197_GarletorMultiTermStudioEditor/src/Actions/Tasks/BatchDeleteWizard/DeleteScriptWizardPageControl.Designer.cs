using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard
{
    partial class DeleteScriptWizardPageControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteScriptWizardPageControl));
            this._filterControl = new Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard.FilterListBoxControl();
            this._filterLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _filterControl
            // 
            resources.ApplyResources(this._filterControl, "_filterControl");
            this._filterControl.Name = "_filterControl";
            this._filterControl.SelectedFilter = null;
            // 
            // _filterLabel
            // 
            resources.ApplyResources(this._filterLabel, "_filterLabel");
            this._filterLabel.Name = "_filterLabel";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this._filterLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._filterControl, 0, 1);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DeleteScriptWizardPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DeleteScriptWizardPageControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private FilterListBoxControl _filterControl;
        private Label _filterLabel;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
