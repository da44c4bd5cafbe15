namespace Garletor.FileTypeSupport.Native.Xml
{
    partial class AddXmlParserRuleForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddXmlParserRuleForm));
            this.buttonPanel1 = new Garletor.Desktop.Common.ButtonPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxRuleType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxTranslate = new System.Windows.Forms.ComboBox();
            this.comboBoxTagType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonEditContextInfo = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxFormatting = new System.Windows.Forms.TextBox();
            this.buttonEditFormatting = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxWhitespaceSetting = new System.Windows.Forms.ComboBox();
            this.textBoxContextInfo = new System.Windows.Forms.TextBox();
            this._AdvancedSettingsButton = new System.Windows.Forms.Button();
            this._ruleGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.ButtonHeight = 23;
            this.buttonPanel1.ButtonMargin = 8;
            this.buttonPanel1.ButtonRightMargin = 8;
            this.buttonPanel1.ButtonTopMargin = 8;
            this.buttonPanel1.ButtonWidth = 75;
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.MinimumSize = new System.Drawing.Size(257, 39);
            this.buttonPanel1.Name = "buttonPanel1";
            this.buttonPanel1.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this.buttonPanel1_ButtonClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxRuleType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._ruleGroupBox, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxRuleType
            // 
            resources.ApplyResources(this.comboBoxRuleType, "comboBoxRuleType");
            this.comboBoxRuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRuleType.FormattingEnabled = true;
            this.comboBoxRuleType.Items.AddRange(new object[] {
            resources.GetString("comboBoxRuleType.Items"),
            resources.GetString("comboBoxRuleType.Items1"),
            resources.GetString("comboBoxRuleType.Items2")});
            this.comboBoxRuleType.Name = "comboBoxRuleType";
            this.comboBoxRuleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxRuleType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxTranslate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxTagType, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.buttonEditContextInfo, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.textBoxFormatting, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.buttonEditFormatting, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxWhitespaceSetting, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.textBoxContextInfo, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this._AdvancedSettingsButton, 2, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBoxTranslate
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.comboBoxTranslate, 2);
            resources.ApplyResources(this.comboBoxTranslate, "comboBoxTranslate");
            this.comboBoxTranslate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTranslate.FormattingEnabled = true;
            this.comboBoxTranslate.Items.AddRange(new object[] {
            resources.GetString("comboBoxTranslate.Items"),
            resources.GetString("comboBoxTranslate.Items1"),
            resources.GetString("comboBoxTranslate.Items2"),
            resources.GetString("comboBoxTranslate.Items3")});
            this.comboBoxTranslate.Name = "comboBoxTranslate";
            this.comboBoxTranslate.SelectedIndexChanged += new System.EventHandler(this.comboBoxTranslate_SelectedIndexChanged);
            // 
            // comboBoxTagType
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.comboBoxTagType, 2);
            resources.ApplyResources(this.comboBoxTagType, "comboBoxTagType");
            this.comboBoxTagType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTagType.FormattingEnabled = true;
            this.comboBoxTagType.Items.AddRange(new object[] {
            resources.GetString("comboBoxTagType.Items"),
            resources.GetString("comboBoxTagType.Items1"),
            resources.GetString("comboBoxTagType.Items2")});
            this.comboBoxTagType.Name = "comboBoxTagType";
            this.comboBoxTagType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTagType_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // buttonEditContextInfo
            // 
            resources.ApplyResources(this.buttonEditContextInfo, "buttonEditContextInfo");
            this.buttonEditContextInfo.Name = "buttonEditContextInfo";
            this.buttonEditContextInfo.UseVisualStyleBackColor = true;
            this.buttonEditContextInfo.Click += new System.EventHandler(this.buttonEditContextInfo_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxFormatting
            // 
            resources.ApplyResources(this.textBoxFormatting, "textBoxFormatting");
            this.textBoxFormatting.Name = "textBoxFormatting";
            // 
            // buttonEditFormatting
            // 
            resources.ApplyResources(this.buttonEditFormatting, "buttonEditFormatting");
            this.buttonEditFormatting.Name = "buttonEditFormatting";
            this.buttonEditFormatting.UseVisualStyleBackColor = true;
            this.buttonEditFormatting.Click += new System.EventHandler(this.buttonEditFormatting_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // comboBoxWhitespaceSetting
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.comboBoxWhitespaceSetting, 2);
            resources.ApplyResources(this.comboBoxWhitespaceSetting, "comboBoxWhitespaceSetting");
            this.comboBoxWhitespaceSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWhitespaceSetting.FormattingEnabled = true;
            this.comboBoxWhitespaceSetting.Items.AddRange(new object[] {
            resources.GetString("comboBoxWhitespaceSetting.Items"),
            resources.GetString("comboBoxWhitespaceSetting.Items1"),
            resources.GetString("comboBoxWhitespaceSetting.Items2"),
            resources.GetString("comboBoxWhitespaceSetting.Items3")});
            this.comboBoxWhitespaceSetting.Name = "comboBoxWhitespaceSetting";
            // 
            // textBoxContextInfo
            // 
            resources.ApplyResources(this.textBoxContextInfo, "textBoxContextInfo");
            this.textBoxContextInfo.Name = "textBoxContextInfo";
            // 
            // _AdvancedSettingsButton
            // 
            resources.ApplyResources(this._AdvancedSettingsButton, "_AdvancedSettingsButton");
            this._AdvancedSettingsButton.Name = "_AdvancedSettingsButton";
            this._AdvancedSettingsButton.UseVisualStyleBackColor = true;
            this._AdvancedSettingsButton.Click += new System.EventHandler(this._AdvancedSettingsButton_Click);
            // 
            // _ruleGroupBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._ruleGroupBox, 2);
            resources.ApplyResources(this._ruleGroupBox, "_ruleGroupBox");
            this._ruleGroupBox.Name = "_ruleGroupBox";
            this._ruleGroupBox.TabStop = false;
            // 
            // AddXmlParserRuleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.buttonPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddXmlParserRuleForm";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Garletor.Desktop.Common.ButtonPanel buttonPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxRuleType;
        private System.Windows.Forms.GroupBox _ruleGroupBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxTranslate;
        private System.Windows.Forms.ComboBox comboBoxTagType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonEditContextInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxFormatting;
        private System.Windows.Forms.Button buttonEditFormatting;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxWhitespaceSetting;
        private System.Windows.Forms.TextBox textBoxContextInfo;
        private System.Windows.Forms.Button _AdvancedSettingsButton;
    }
}
