/*
 * A borderless dialog for entering one severity name that refuses to close with an OK result until
 * the name is non-empty and not already in use. The check button or Enter sets DialogResult to OK,
 * and the FormClosing handler then runs CheckSeverity. A failed check shows an error and cancels
 * the close so the text can be corrected. Callers set ExistingNames before showing the form and
 * read SeverityName afterwards.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform;
using Garletor.Platform.UI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment
{
    public class SeverityEditForm : Form
    {
        #region Properties

        public string SeverityName
        {
            get 
            { 
                // Trimming means surrounding spaces never count, so "  Minor " reads as "Minor" in
                // both the validation and the caller's result.
                return textBoxName.Text.Trim(); 
            }
            set 
            { 
                textBoxName.Text = value.Trim(); 
            }
        }

        /// <summary>
        /// Only the entered name is lowercased before lookup, so entries must already be lowercase
        /// to match; null skips the duplicate check entirely.
        /// </summary>
        public List<string> ExistingNames { get; set; }

        #endregion


        #region Constructor
        public SeverityEditForm()
        {
            InitializeComponent();

            buttonSave.Image = IconUtil.IconToBitmap(new Icon(ImageResources.check, 16, 16));

            textBoxName.Select();
        }
        #endregion

        #region Events
        private void SeverityEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK closes are validated; Escape or Cancel closes without checks.
            if (DialogResult == DialogResult.OK)
            {
                if (!CheckSeverity())
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion


        #region Helper methods
        private bool CheckSeverity()
        {
            // A whitespace-only entry counts as empty here because SeverityName trims.
            if (SeverityName == string.Empty)
            {
                GlobalServices.MessageService.ShowError(StringResources.TranslationQualityAssessment_ErrorText_SeverityNameNotFilledIn, StringResources.TranslationQualityAssessment_ErrorTitle_SeverityNameNotFilledIn);
                return false;
            }

            // Entering "Major" looks up "major".
            if (ExistingNames != null && ExistingNames.Contains(SeverityName.ToLowerInvariant()))
            {
                GlobalServices.MessageService.ShowError(StringResources.TranslationQualityAssessment_ErrorText_ItemAlreadyExists, StringResources.TranslationQualityAssessment_ErrorTitle_ItemAlreadyExists);
                return false;
            }

            return true;
        }
        #endregion 


        #region Cleanup
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion


        #region Windows Form Designer generated code

        private IContainer components;
        private TextBox textBoxName;
        private Button buttonSave;
        private Button buttonCancel;
        private Panel panel1;

        private void InitializeComponent()
        {
            textBoxName = new TextBox();
            buttonSave = new Button();
            buttonCancel = new Button();
            panel1 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxName
            // 
            textBoxName.Location = new Point(10, 8);
            textBoxName.MaxLength = 50;
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(380, 20);
            textBoxName.TabIndex = 0;
            // 
            // buttonSave
            // 
            buttonSave.DialogResult = DialogResult.OK;
            buttonSave.Location = new Point(398, 7);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(22, 22);
            buttonSave.TabIndex = 1;
            buttonSave.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(301, 82);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(26, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "x";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(textBoxName);
            panel1.Controls.Add(buttonSave);
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(10);
            panel1.Size = new Size(430, 36);
            panel1.TabIndex = 3;
            // 
            // SeverityEditForm
            // 
            AcceptButton = buttonSave;
            CancelButton = buttonCancel;
            ClientSize = new Size(430, 36);
            ControlBox = false;
            Controls.Add(panel1);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SeverityEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            FormClosing += SeverityEditForm_FormClosing;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

    }
}
