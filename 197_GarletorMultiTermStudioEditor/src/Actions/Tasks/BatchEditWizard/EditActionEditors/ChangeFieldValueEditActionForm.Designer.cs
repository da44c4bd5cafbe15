using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    partial class ChangeFieldValueEditActionForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPanel1 = new ButtonPanel();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.ButtonHelpVisible = true;
            this.buttonPanel1.Dock = DockStyle.Fill;
            this.buttonPanel1.Location = new Point(0, 0);
            this.buttonPanel1.Name = "buttonPanel1";
            this.buttonPanel1.Size = new Size(617, 329);
            this.buttonPanel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(12, 294);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // ChangeFieldValueEditActionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(617, 329);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonPanel1);
            this.Name = "ChangeFieldValueEditActionForm";
            this.Text = "ChangeFieldValueEditActionForm";
            this.ResumeLayout(false);
        }
        #endregion

        private ButtonPanel buttonPanel1;
        private Button button1;
    }
}
