namespace Garletor.DesktopLicensing
{
    partial class OfflineDeactivationControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfflineDeactivationControl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._buttonCopyCertificate = new System.Windows.Forms.Button();
            this._buttonPasteCode = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this._helpButton = new System.Windows.Forms.Button();
            this._okCancelButton = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Garletor.DesktopLicensing.GradientPanel();
            this.contentTableLayoutPanel = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this._step2GroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this._haveReturnedCheckBox = new System.Windows.Forms.CheckBox();
            this._step1GroupBox = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this._deactivationCertificateTextBox = new System.Windows.Forms.TextBox();
            this._activationCodeTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._generateCertificateButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.contentTableLayoutPanel.SuspendLayout();
            this._step2GroupBox.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this._step1GroupBox.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonCopyCertificate
            // 
            resources.ApplyResources(this._buttonCopyCertificate, "_buttonCopyCertificate");
            this._buttonCopyCertificate.Image = global::Garletor.DesktopLicensing.Properties.Resources.copy_s;
            this._buttonCopyCertificate.Name = "_buttonCopyCertificate";
            this.toolTip1.SetToolTip(this._buttonCopyCertificate, resources.GetString("_buttonCopyCertificate.ToolTip"));
            this._buttonCopyCertificate.UseVisualStyleBackColor = true;
            this._buttonCopyCertificate.Click += new System.EventHandler(this._buttonCopyCertificate_Click);
            // 
            // _buttonPasteCode
            // 
            resources.ApplyResources(this._buttonPasteCode, "_buttonPasteCode");
            this._buttonPasteCode.Image = global::Garletor.DesktopLicensing.Properties.Resources.paste_s;
            this._buttonPasteCode.MinimumSize = new System.Drawing.Size(22, 22);
            this._buttonPasteCode.Name = "_buttonPasteCode";
            this.toolTip1.SetToolTip(this._buttonPasteCode, resources.GetString("_buttonPasteCode.ToolTip"));
            this._buttonPasteCode.UseVisualStyleBackColor = true;
            this._buttonPasteCode.Click += new System.EventHandler(this._buttonPasteCode_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gradientPanel1, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 3);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._helpButton, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._okCancelButton, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // _helpButton
            // 
            resources.ApplyResources(this._helpButton, "_helpButton");
            this._helpButton.MinimumSize = new System.Drawing.Size(75, 32);
            this._helpButton.Name = "_helpButton";
            this._helpButton.UseVisualStyleBackColor = true;
            this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
            // 
            // _okCancelButton
            // 
            resources.ApplyResources(this._okCancelButton, "_okCancelButton");
            this._okCancelButton.MinimumSize = new System.Drawing.Size(75, 32);
            this._okCancelButton.Name = "_okCancelButton";
            this._okCancelButton.UseVisualStyleBackColor = true;
            this._okCancelButton.Click += new System.EventHandler(this._okCancelButton_Click);
            // 
            // gradientPanel1
            // 
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.BorderColor = System.Drawing.Color.Gray;
            this.gradientPanel1.Controls.Add(this.contentTableLayoutPanel);
            this.gradientPanel1.GradientEndColor = System.Drawing.SystemColors.Control;
            this.gradientPanel1.GradientStartColor = System.Drawing.Color.White;
            this.gradientPanel1.Image = null;
            this.gradientPanel1.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.RoundCornerRadius = 10;
            // 
            // contentTableLayoutPanel
            // 
            resources.ApplyResources(this.contentTableLayoutPanel, "contentTableLayoutPanel");
            this.contentTableLayoutPanel.Controls.Add(this._step2GroupBox, 0, 3);
            this.contentTableLayoutPanel.Controls.Add(this._step1GroupBox, 0, 2);
            this.contentTableLayoutPanel.Controls.Add(this.label5, 0, 0);
            this.contentTableLayoutPanel.Name = "contentTableLayoutPanel";
            // 
            // _step2GroupBox
            // 
            resources.ApplyResources(this._step2GroupBox, "_step2GroupBox");
            this._step2GroupBox.BackColor = System.Drawing.Color.Transparent;
            this._step2GroupBox.Controls.Add(this.tableLayoutPanel4);
            this._step2GroupBox.Name = "_step2GroupBox";
            this._step2GroupBox.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this._haveReturnedCheckBox, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _haveReturnedCheckBox
            // 
            resources.ApplyResources(this._haveReturnedCheckBox, "_haveReturnedCheckBox");
            this._haveReturnedCheckBox.Name = "_haveReturnedCheckBox";
            this._haveReturnedCheckBox.UseVisualStyleBackColor = true;
            this._haveReturnedCheckBox.CheckedChanged += new System.EventHandler(this._haveReturnedCheckBox_CheckedChanged);
            // 
            // _step1GroupBox
            // 
            resources.ApplyResources(this._step1GroupBox, "_step1GroupBox");
            this._step1GroupBox.BackColor = System.Drawing.Color.Transparent;
            this._step1GroupBox.Controls.Add(this.panel3);
            this._step1GroupBox.Name = "_step1GroupBox";
            this._step1GroupBox.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._buttonCopyCertificate, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this._deactivationCertificateTextBox, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this._buttonPasteCode, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this._activationCodeTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this._generateCertificateButton, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // _deactivationCertificateTextBox
            // 
            resources.ApplyResources(this._deactivationCertificateTextBox, "_deactivationCertificateTextBox");
            this._deactivationCertificateTextBox.Name = "_deactivationCertificateTextBox";
            this._deactivationCertificateTextBox.ReadOnly = true;
            // 
            // _activationCodeTextBox
            // 
            resources.ApplyResources(this._activationCodeTextBox, "_activationCodeTextBox");
            this._activationCodeTextBox.Name = "_activationCodeTextBox";
            this._activationCodeTextBox.TextChanged += new System.EventHandler(this._activationCodeTextBox_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _generateCertificateButton
            // 
            resources.ApplyResources(this._generateCertificateButton, "_generateCertificateButton");
            this._generateCertificateButton.Image = global::Garletor.DesktopLicensing.Properties.Resources.document_certificate;
            this._generateCertificateButton.Name = "_generateCertificateButton";
            this._generateCertificateButton.UseVisualStyleBackColor = true;
            this._generateCertificateButton.Click += new System.EventHandler(this._generateCertificateButton_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // OfflineDeactivationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OfflineDeactivationControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.contentTableLayoutPanel.ResumeLayout(false);
            this.contentTableLayoutPanel.PerformLayout();
            this._step2GroupBox.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this._step1GroupBox.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button _okCancelButton;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button _helpButton;
        private GradientPanel gradientPanel1;
        private DoubleBufferedTableLayoutPanel contentTableLayoutPanel;
        private System.Windows.Forms.GroupBox _step2GroupBox;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.GroupBox _step1GroupBox;
        private System.Windows.Forms.Panel panel3;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button _buttonCopyCertificate;
        private System.Windows.Forms.TextBox _deactivationCertificateTextBox;
        private System.Windows.Forms.Button _generateCertificateButton;
        private System.Windows.Forms.Button _buttonPasteCode;
        private System.Windows.Forms.TextBox _activationCodeTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox _haveReturnedCheckBox;
    }
}
