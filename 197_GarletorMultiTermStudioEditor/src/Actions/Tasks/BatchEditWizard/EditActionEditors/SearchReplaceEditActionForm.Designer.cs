namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    partial class SearchReplaceEditActionForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchReplaceEditActionForm));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._titleControl = new Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.SimpleTitleControl();
            this._editActionControl = new Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors.SearchReplaceEditActionControl();
            this._buttonPanel = new Garletor.MultiTerm.Desktop.Common.ButtonPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this._titleControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this._editActionControl, 0, 1);
            this.tableLayoutPanel.Controls.Add(this._buttonPanel, 0, 2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // _titleControl
            // 
            resources.ApplyResources(this._titleControl, "_titleControl");
            this._titleControl.Name = "_titleControl";
            this._titleControl.TabStop = false;
            this._titleControl.TitleIcon = null;
            // 
            // _editActionControl
            // 
            resources.ApplyResources(this._editActionControl, "_editActionControl");
            this._editActionControl.EntireEntry = true;
            this._editActionControl.MatchCase = false;
            this._editActionControl.Name = "_editActionControl";
            this._editActionControl.RegularExpresion = false;
            this._editActionControl.ReplacementPattern = "";
            this._editActionControl.SearchPattern = "";
            this._editActionControl.SelectFields = false;
            this._editActionControl.WholeWord = false;
            // 
            // _buttonPanel
            // 
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 8;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._buttonPanel_KeyPress);
            // 
            // SearchReplaceEditActionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchReplaceEditActionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
