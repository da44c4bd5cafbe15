namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    partial class ConfigureBookmarksDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureBookmarksDialog));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._jumpToLatestSegmentWhenOpeningDocumentCheckBox = new System.Windows.Forms.CheckBox();
            this._noteLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._okButton, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._cancelButton, 2, 3);
            this._tableLayoutPanel.Controls.Add(this._jumpToLatestSegmentWhenOpeningDocumentCheckBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._noteLabel, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Name = "_okButton";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _jumpToLatestSegmentWhenOpeningDocumentCheckBox
            // 
            resources.ApplyResources(this._jumpToLatestSegmentWhenOpeningDocumentCheckBox, "_jumpToLatestSegmentWhenOpeningDocumentCheckBox");
            this._tableLayoutPanel.SetColumnSpan(this._jumpToLatestSegmentWhenOpeningDocumentCheckBox, 3);
            this._jumpToLatestSegmentWhenOpeningDocumentCheckBox.Name = "_jumpToLatestSegmentWhenOpeningDocumentCheckBox";
            this._jumpToLatestSegmentWhenOpeningDocumentCheckBox.UseVisualStyleBackColor = true;
            // 
            // _noteLabel
            // 
            resources.ApplyResources(this._noteLabel, "_noteLabel");
            this._tableLayoutPanel.SetColumnSpan(this._noteLabel, 3);
            this._noteLabel.Name = "_noteLabel";
            // 
            // ConfigureBookmarksDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureBookmarksDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.CheckBox _jumpToLatestSegmentWhenOpeningDocumentCheckBox;
        private System.Windows.Forms.Label _noteLabel;
    }
}
