using System.Windows.Forms;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    partial class AddEditBookmarkDialog
    {
    #region Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new(typeof(AddEditBookmarkDialog));
            _tableLayoutPanel = new TableLayoutPanel();
            label1 = new Label();
            _notesTextBox = new TextBox();
            _okButton = new Button();
            _cancelButton = new Button();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(label1, 0, 0);
            _tableLayoutPanel.Controls.Add(_notesTextBox, 0, 1);
            _tableLayoutPanel.Controls.Add(_okButton, 1, 3);
            _tableLayoutPanel.Controls.Add(_cancelButton, 2, 3);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // _notesTextBox
            // 
            resources.ApplyResources(_notesTextBox, "_notesTextBox");
            _tableLayoutPanel.SetColumnSpan(_notesTextBox, 3);
            _notesTextBox.Name = "_notesTextBox";
            // 
            // _okButton
            // 
            _okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(_okButton, "_okButton");
            _okButton.Name = "_okButton";
            _okButton.UseVisualStyleBackColor = true;
            _okButton.Click += ClickOkButton;
            // 
            // _cancelButton
            // 
            _cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(_cancelButton, "_cancelButton");
            _cancelButton.Name = "_cancelButton";
            _cancelButton.UseVisualStyleBackColor = true;
            // 
            // AddEditBookmarkDialog
            // 
            AcceptButton = _okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _cancelButton;
            Controls.Add(_tableLayoutPanel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddEditBookmarkDialog";
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private Label label1;
        private TextBox _notesTextBox;
        private Button _okButton;
        private Button _cancelButton;
    }
}
