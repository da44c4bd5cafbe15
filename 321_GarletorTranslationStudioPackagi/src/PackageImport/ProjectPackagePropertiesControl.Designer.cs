namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    partial class ProjectPackagePropertiesControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectPackagePropertiesControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._totalWordsTextBox = new System.Windows.Forms.TextBox();
            this._commentTextBox = new System.Windows.Forms.TextBox();
            this._commentLabel = new System.Windows.Forms.Label();
            this._packageTypeLabel = new System.Windows.Forms.Label();
            this._projectLabel = new System.Windows.Forms.Label();
            this._assignedToLabel = new System.Windows.Forms.Label();
            this._assignedByLabel = new System.Windows.Forms.Label();
            this._dueDateLabel = new System.Windows.Forms.Label();
            this._taskLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._filesLabel = new System.Windows.Forms.Label();
            this._wordsLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._assignedToTextBox = new System.Windows.Forms.TextBox();
            this._assignedByTextBox = new System.Windows.Forms.TextBox();
            this._dueDateTextBox = new System.Windows.Forms.TextBox();
            this._taskTextBox = new System.Windows.Forms.TextBox();
            this._projectTextBox = new System.Windows.Forms.TextBox();
            this._customerTextBox = new System.Windows.Forms.TextBox();
            this._filesTextBox = new System.Windows.Forms.TextBox();
            this._untranslatedWordsTextBox = new System.Windows.Forms.TextBox();
            this._unreviewedWordsTextBox = new System.Windows.Forms.TextBox();
            this._packageTextBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._totalWordsTextBox, 3, 2);
            this._tableLayoutPanel.Controls.Add(this._commentTextBox, 1, 7);
            this._tableLayoutPanel.Controls.Add(this._commentLabel, 0, 7);
            this._tableLayoutPanel.Controls.Add(this._packageTypeLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._projectLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._assignedToLabel, 0, 5);
            this._tableLayoutPanel.Controls.Add(this._assignedByLabel, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._dueDateLabel, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._taskLabel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this.label2, 0, 6);
            this._tableLayoutPanel.Controls.Add(this._filesLabel, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._wordsLabel, 2, 2);
            this._tableLayoutPanel.Controls.Add(this.label4, 2, 3);
            this._tableLayoutPanel.Controls.Add(this.label1, 2, 4);
            this._tableLayoutPanel.Controls.Add(this._assignedToTextBox, 1, 5);
            this._tableLayoutPanel.Controls.Add(this._assignedByTextBox, 1, 4);
            this._tableLayoutPanel.Controls.Add(this._dueDateTextBox, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._taskTextBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._projectTextBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._customerTextBox, 1, 6);
            this._tableLayoutPanel.Controls.Add(this._filesTextBox, 3, 1);
            this._tableLayoutPanel.Controls.Add(this._untranslatedWordsTextBox, 3, 3);
            this._tableLayoutPanel.Controls.Add(this._unreviewedWordsTextBox, 3, 4);
            this._tableLayoutPanel.Controls.Add(this._packageTextBox, 1, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _totalWordsTextBox
            // 
            resources.ApplyResources(this._totalWordsTextBox, "_totalWordsTextBox");
            this._totalWordsTextBox.BackColor = System.Drawing.Color.White;
            this._totalWordsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._totalWordsTextBox.Name = "_totalWordsTextBox";
            this._totalWordsTextBox.ReadOnly = true;
            // 
            // _commentTextBox
            // 
            resources.ApplyResources(this._commentTextBox, "_commentTextBox");
            this._commentTextBox.BackColor = System.Drawing.Color.White;
            this._commentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._tableLayoutPanel.SetColumnSpan(this._commentTextBox, 3);
            this._commentTextBox.Name = "_commentTextBox";
            this._commentTextBox.ReadOnly = true;
            // 
            // _commentLabel
            // 
            resources.ApplyResources(this._commentLabel, "_commentLabel");
            this._commentLabel.Name = "_commentLabel";
            // 
            // _packageTypeLabel
            // 
            resources.ApplyResources(this._packageTypeLabel, "_packageTypeLabel");
            this._packageTypeLabel.Name = "_packageTypeLabel";
            // 
            // _projectLabel
            // 
            resources.ApplyResources(this._projectLabel, "_projectLabel");
            this._projectLabel.Name = "_projectLabel";
            // 
            // _assignedToLabel
            // 
            resources.ApplyResources(this._assignedToLabel, "_assignedToLabel");
            this._assignedToLabel.Name = "_assignedToLabel";
            // 
            // _assignedByLabel
            // 
            resources.ApplyResources(this._assignedByLabel, "_assignedByLabel");
            this._assignedByLabel.Name = "_assignedByLabel";
            // 
            // _dueDateLabel
            // 
            resources.ApplyResources(this._dueDateLabel, "_dueDateLabel");
            this._dueDateLabel.Name = "_dueDateLabel";
            // 
            // _taskLabel
            // 
            resources.ApplyResources(this._taskLabel, "_taskLabel");
            this._taskLabel.Name = "_taskLabel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _filesLabel
            // 
            resources.ApplyResources(this._filesLabel, "_filesLabel");
            this._filesLabel.Name = "_filesLabel";
            // 
            // _wordsLabel
            // 
            resources.ApplyResources(this._wordsLabel, "_wordsLabel");
            this._wordsLabel.Name = "_wordsLabel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _assignedToTextBox
            // 
            resources.ApplyResources(this._assignedToTextBox, "_assignedToTextBox");
            this._assignedToTextBox.BackColor = System.Drawing.Color.White;
            this._assignedToTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._assignedToTextBox.Name = "_assignedToTextBox";
            this._assignedToTextBox.ReadOnly = true;
            // 
            // _assignedByTextBox
            // 
            resources.ApplyResources(this._assignedByTextBox, "_assignedByTextBox");
            this._assignedByTextBox.BackColor = System.Drawing.Color.White;
            this._assignedByTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._assignedByTextBox.Name = "_assignedByTextBox";
            this._assignedByTextBox.ReadOnly = true;
            // 
            // _dueDateTextBox
            // 
            resources.ApplyResources(this._dueDateTextBox, "_dueDateTextBox");
            this._dueDateTextBox.BackColor = System.Drawing.Color.White;
            this._dueDateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._dueDateTextBox.Name = "_dueDateTextBox";
            this._dueDateTextBox.ReadOnly = true;
            // 
            // _taskTextBox
            // 
            resources.ApplyResources(this._taskTextBox, "_taskTextBox");
            this._taskTextBox.BackColor = System.Drawing.Color.White;
            this._taskTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._taskTextBox.Name = "_taskTextBox";
            this._taskTextBox.ReadOnly = true;
            // 
            // _projectTextBox
            // 
            resources.ApplyResources(this._projectTextBox, "_projectTextBox");
            this._projectTextBox.BackColor = System.Drawing.Color.White;
            this._projectTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._projectTextBox.Name = "_projectTextBox";
            this._projectTextBox.ReadOnly = true;
            // 
            // _customerTextBox
            // 
            resources.ApplyResources(this._customerTextBox, "_customerTextBox");
            this._customerTextBox.BackColor = System.Drawing.Color.White;
            this._customerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._customerTextBox.Name = "_customerTextBox";
            this._customerTextBox.ReadOnly = true;
            // 
            // _filesTextBox
            // 
            resources.ApplyResources(this._filesTextBox, "_filesTextBox");
            this._filesTextBox.BackColor = System.Drawing.Color.White;
            this._filesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._filesTextBox.Name = "_filesTextBox";
            this._filesTextBox.ReadOnly = true;
            // 
            // _untranslatedWordsTextBox
            // 
            resources.ApplyResources(this._untranslatedWordsTextBox, "_untranslatedWordsTextBox");
            this._untranslatedWordsTextBox.BackColor = System.Drawing.Color.White;
            this._untranslatedWordsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._untranslatedWordsTextBox.Name = "_untranslatedWordsTextBox";
            this._untranslatedWordsTextBox.ReadOnly = true;
            // 
            // _unreviewedWordsTextBox
            // 
            resources.ApplyResources(this._unreviewedWordsTextBox, "_unreviewedWordsTextBox");
            this._unreviewedWordsTextBox.BackColor = System.Drawing.Color.White;
            this._unreviewedWordsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._unreviewedWordsTextBox.Name = "_unreviewedWordsTextBox";
            this._unreviewedWordsTextBox.ReadOnly = true;
            // 
            // _packageTextBox
            // 
            resources.ApplyResources(this._packageTextBox, "_packageTextBox");
            this._packageTextBox.BackColor = System.Drawing.Color.White;
            this._packageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._packageTextBox.Name = "_packageTextBox";
            this._packageTextBox.ReadOnly = true;
            // 
            // ProjectPackagePropertiesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "ProjectPackagePropertiesControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _taskLabel;
        private System.Windows.Forms.Label _dueDateLabel;
        private System.Windows.Forms.Label _commentLabel;
        private System.Windows.Forms.Label _assignedToLabel;
        private System.Windows.Forms.TextBox _assignedToTextBox;
        private System.Windows.Forms.TextBox _commentTextBox;
        private System.Windows.Forms.TextBox _dueDateTextBox;
        private System.Windows.Forms.TextBox _taskTextBox;
        private System.Windows.Forms.Label _packageTypeLabel;
        private System.Windows.Forms.Label _assignedByLabel;
        private System.Windows.Forms.TextBox _assignedByTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label _wordsLabel;
        private System.Windows.Forms.Label _filesLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _projectLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _totalWordsTextBox;
        private System.Windows.Forms.TextBox _projectTextBox;
        private System.Windows.Forms.TextBox _customerTextBox;
        private System.Windows.Forms.TextBox _filesTextBox;
        private System.Windows.Forms.TextBox _untranslatedWordsTextBox;
        private System.Windows.Forms.TextBox _unreviewedWordsTextBox;
        private System.Windows.Forms.TextBox _packageTextBox;
    }
}
