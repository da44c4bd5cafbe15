namespace Garletor.DesktopLicensing
{
    partial class OnlineActivationControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineActivationControl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._buttonPasteCode = new System.Windows.Forms.Button();
            this._activationCodeTextBox = new System.Windows.Forms.TextBox();
            this._myAccountLink = new System.Windows.Forms.LinkLabel();
            this._alternativeActivationLink = new System.Windows.Forms.LinkLabel();
            this._activateButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._helpButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._roundedStatusPanel = new Garletor.DesktopLicensing.GradientPanel();
            this.tableLayoutPanel2 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this._roundedStatusPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonPasteCode
            // 
            resources.ApplyResources(this._buttonPasteCode, "_buttonPasteCode");
            this._buttonPasteCode.Image = global::Garletor.DesktopLicensing.Properties.Resources.paste_s;
            this._buttonPasteCode.Name = "_buttonPasteCode";
            this.toolTip1.SetToolTip(this._buttonPasteCode, resources.GetString("_buttonPasteCode.ToolTip"));
            this._buttonPasteCode.UseVisualStyleBackColor = true;
            this._buttonPasteCode.Click += new System.EventHandler(this._buttonPasteCode_Click);
            // 
            // _activationCodeTextBox
            // 
            resources.ApplyResources(this._activationCodeTextBox, "_activationCodeTextBox");
            this._activationCodeTextBox.HideSelection = false;
            this._activationCodeTextBox.Name = "_activationCodeTextBox";
            this.toolTip1.SetToolTip(this._activationCodeTextBox, resources.GetString("_activationCodeTextBox.ToolTip"));
            this._activationCodeTextBox.TextChanged += new System.EventHandler(this._activationCodeTextBox_TextChanged);
            // 
            // _myAccountLink
            // 
            resources.ApplyResources(this._myAccountLink, "_myAccountLink");
            this._myAccountLink.Name = "_myAccountLink";
            this._myAccountLink.TabStop = true;
            this.toolTip1.SetToolTip(this._myAccountLink, resources.GetString("_myAccountLink.ToolTip"));
            this._myAccountLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._myAccountLink_LinkClicked);
            // 
            // _alternativeActivationLink
            // 
            resources.ApplyResources(this._alternativeActivationLink, "_alternativeActivationLink");
            this._alternativeActivationLink.Name = "_alternativeActivationLink";
            this._alternativeActivationLink.TabStop = true;
            this.toolTip1.SetToolTip(this._alternativeActivationLink, resources.GetString("_alternativeActivationLink.ToolTip"));
            this._alternativeActivationLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._alternativeActivationLink_LinkClicked);
            // 
            // _activateButton
            // 
            resources.ApplyResources(this._activateButton, "_activateButton");
            this._activateButton.Image = global::Garletor.DesktopLicensing.Properties.Resources.key_activate_24x24;
            this._activateButton.Name = "_activateButton";
            this.toolTip1.SetToolTip(this._activateButton, resources.GetString("_activateButton.ToolTip"));
            this._activateButton.UseVisualStyleBackColor = true;
            this._activateButton.Click += new System.EventHandler(this._activateButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._roundedStatusPanel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            this.tableLayoutPanel3.Controls.Add(this._cancelButton, 1, 0);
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
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.MinimumSize = new System.Drawing.Size(75, 32);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _roundedStatusPanel
            // 
            resources.ApplyResources(this._roundedStatusPanel, "_roundedStatusPanel");
            this._roundedStatusPanel.BorderColor = System.Drawing.Color.Gray;
            this._roundedStatusPanel.Controls.Add(this.tableLayoutPanel2);
            this._roundedStatusPanel.GradientEndColor = System.Drawing.SystemColors.Control;
            this._roundedStatusPanel.GradientStartColor = System.Drawing.Color.White;
            this._roundedStatusPanel.Image = null;
            this._roundedStatusPanel.ImageLocation = new System.Drawing.Point(4, 4);
            this._roundedStatusPanel.Name = "_roundedStatusPanel";
            this._roundedStatusPanel.RoundCornerRadius = 10;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.Controls.Add(this._buttonPasteCode, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this._activationCodeTextBox, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this._activateButton, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel4, 3);
            this.tableLayoutPanel4.Controls.Add(this._myAccountLink, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this._alternativeActivationLink, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // OnlineActivationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OnlineActivationControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this._roundedStatusPanel.ResumeLayout(false);
            this._roundedStatusPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button _cancelButton;
        private GradientPanel _roundedStatusPanel;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.LinkLabel _myAccountLink;
        private System.Windows.Forms.TextBox _activationCodeTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _activateButton;
        private System.Windows.Forms.LinkLabel _alternativeActivationLink;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button _helpButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button _buttonPasteCode;
    }
}
