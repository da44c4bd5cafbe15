namespace Garletor.DesktopLicensing
{
  partial class BorrowLicenseControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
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
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox _requestCodeTextBox;
    private System.Windows.Forms.TextBox _licenseServerNameTextBox;
    private System.Windows.Forms.Button _actionButton;
    private System.Windows.Forms.TextBox _approvalCodeTextBox;
    private System.Windows.Forms.Button _pasteApprovalNumberButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button _copyRequestNumberButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BorrowLicenseControl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._pasteApprovalNumberButton = new System.Windows.Forms.Button();
            this._copyRequestNumberButton = new System.Windows.Forms.Button();
            this._approvalCodeTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this._helpButton = new System.Windows.Forms.Button();
            this._okCancelButton = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Garletor.DesktopLicensing.GradientPanel();
            this.contentTableLayoutPanel = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this._step2GroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this._actionButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._step1GroupBox = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new Garletor.DesktopLicensing.DoubleBufferedTableLayoutPanel(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._requestCodeTextBox = new System.Windows.Forms.TextBox();
            this._licenseServerNameTextBox = new System.Windows.Forms.TextBox();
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
            // _pasteApprovalNumberButton
            // 
            resources.ApplyResources(this._pasteApprovalNumberButton, "_pasteApprovalNumberButton");
            this._pasteApprovalNumberButton.Image = global::Garletor.DesktopLicensing.Properties.Resources.paste_s;
            this._pasteApprovalNumberButton.Name = "_pasteApprovalNumberButton";
            this.toolTip1.SetToolTip(this._pasteApprovalNumberButton, resources.GetString("_pasteApprovalNumberButton.ToolTip"));
            this._pasteApprovalNumberButton.UseVisualStyleBackColor = true;
            this._pasteApprovalNumberButton.Click += new System.EventHandler(this._pasteApprovalNumberButton_Click);
            // 
            // _copyRequestNumberButton
            // 
            resources.ApplyResources(this._copyRequestNumberButton, "_copyRequestNumberButton");
            this._copyRequestNumberButton.Image = global::Garletor.DesktopLicensing.Properties.Resources.copy_s;
            this._copyRequestNumberButton.MinimumSize = new System.Drawing.Size(26, 22);
            this._copyRequestNumberButton.Name = "_copyRequestNumberButton";
            this.toolTip1.SetToolTip(this._copyRequestNumberButton, resources.GetString("_copyRequestNumberButton.ToolTip"));
            this._copyRequestNumberButton.UseVisualStyleBackColor = true;
            this._copyRequestNumberButton.Click += new System.EventHandler(this._copyRequestNumber_Click);
            // 
            // _approvalCodeTextBox
            // 
            resources.ApplyResources(this._approvalCodeTextBox, "_approvalCodeTextBox");
            this._approvalCodeTextBox.Name = "_approvalCodeTextBox";
            this.toolTip1.SetToolTip(this._approvalCodeTextBox, resources.GetString("_approvalCodeTextBox.ToolTip"));
            this._approvalCodeTextBox.TextChanged += new System.EventHandler(this._approvalNumberTextBox_TextChanged);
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
            this._okCancelButton.Click += new System.EventHandler(this._cancelButton_Click);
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
            this.contentTableLayoutPanel.Controls.Add(this._step2GroupBox, 0, 2);
            this.contentTableLayoutPanel.Controls.Add(this._step1GroupBox, 0, 1);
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
            this.tableLayoutPanel4.Controls.Add(this._actionButton, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this._approvalCodeTextBox, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this._pasteApprovalNumberButton, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // _actionButton
            // 
            resources.ApplyResources(this._actionButton, "_actionButton");
            this._actionButton.Image = global::Garletor.DesktopLicensing.Properties.Resources.server_to_client;
            this._actionButton.MinimumSize = new System.Drawing.Size(120, 40);
            this._actionButton.Name = "_actionButton";
            this._actionButton.UseVisualStyleBackColor = true;
            this._actionButton.Click += new System.EventHandler(this._actionButton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._requestCodeTextBox, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this._licenseServerNameTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._copyRequestNumberButton, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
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
            // _requestCodeTextBox
            // 
            resources.ApplyResources(this._requestCodeTextBox, "_requestCodeTextBox");
            this._requestCodeTextBox.Name = "_requestCodeTextBox";
            this._requestCodeTextBox.ReadOnly = true;
            // 
            // _licenseServerNameTextBox
            // 
            resources.ApplyResources(this._licenseServerNameTextBox, "_licenseServerNameTextBox");
            this._licenseServerNameTextBox.Name = "_licenseServerNameTextBox";
            this._licenseServerNameTextBox.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // BorrowLicenseControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BorrowLicenseControl";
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
  }
}
