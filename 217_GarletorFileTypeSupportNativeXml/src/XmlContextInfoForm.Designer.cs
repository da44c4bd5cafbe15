namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    partial class XmlContextInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxStandardContext;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxContextType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxDisplayName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxDisplayCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxPurpose;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Button colorButton;
        private System.Windows.Forms.Panel colorPanel;
        private System.Windows.Forms.Button buttonDefaultFormatting;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxFormatting;
        private System.Windows.Forms.Label label8;
        private Framework.AdministrationUI.ButtonPanel buttonPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox _textBoxDescriptionXPath;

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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlContextInfoForm));
            label1 = new System.Windows.Forms.Label();
            comboBoxStandardContext = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            textBoxContextType = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            textBoxDisplayName = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            textBoxDisplayCode = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            comboBoxPurpose = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            textBoxDescription = new System.Windows.Forms.TextBox();
            colorButton = new System.Windows.Forms.Button();
            colorPanel = new System.Windows.Forms.Panel();
            buttonDefaultFormatting = new System.Windows.Forms.Button();
            colorDialog = new System.Windows.Forms.ColorDialog();
            label7 = new System.Windows.Forms.Label();
            textBoxFormatting = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            buttonPanel1 = new Framework.AdministrationUI.ButtonPanel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label9 = new System.Windows.Forms.Label();
            _textBoxDescriptionXPath = new System.Windows.Forms.TextBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // comboBoxStandardContext
            // 
            resources.ApplyResources(comboBoxStandardContext, "comboBoxStandardContext");
            tableLayoutPanel1.SetColumnSpan(comboBoxStandardContext, 2);
            comboBoxStandardContext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxStandardContext.FormattingEnabled = true;
            comboBoxStandardContext.Name = "comboBoxStandardContext";
            comboBoxStandardContext.SelectedIndexChanged += new System.EventHandler(comboBoxStandardContext_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // textBoxContextType
            // 
            resources.ApplyResources(textBoxContextType, "textBoxContextType");
            tableLayoutPanel1.SetColumnSpan(textBoxContextType, 2);
            textBoxContextType.Name = "textBoxContextType";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // textBoxDisplayName
            // 
            resources.ApplyResources(textBoxDisplayName, "textBoxDisplayName");
            tableLayoutPanel1.SetColumnSpan(textBoxDisplayName, 2);
            textBoxDisplayName.Name = "textBoxDisplayName";
            textBoxDisplayName.TextChanged += new System.EventHandler(textBoxDisplayName_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // textBoxDisplayCode
            // 
            resources.ApplyResources(textBoxDisplayCode, "textBoxDisplayCode");
            tableLayoutPanel1.SetColumnSpan(textBoxDisplayCode, 2);
            textBoxDisplayCode.Name = "textBoxDisplayCode";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // comboBoxPurpose
            // 
            resources.ApplyResources(comboBoxPurpose, "comboBoxPurpose");
            tableLayoutPanel1.SetColumnSpan(comboBoxPurpose, 2);
            comboBoxPurpose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxPurpose.FormattingEnabled = true;
            comboBoxPurpose.Name = "comboBoxPurpose";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(textBoxDescription, "textBoxDescription");
            tableLayoutPanel1.SetColumnSpan(textBoxDescription, 2);
            textBoxDescription.Name = "textBoxDescription";
            textBoxDescription.TextChanged += new System.EventHandler(textBoxDescription_TextChanged);
            // 
            // colorButton
            // 
            resources.ApplyResources(colorButton, "colorButton");
            colorButton.Name = "colorButton";
            colorButton.UseVisualStyleBackColor = true;
            colorButton.Click += new System.EventHandler(colorButton_Click);
            // 
            // colorPanel
            // 
            colorPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(colorPanel, "colorPanel");
            colorPanel.Name = "colorPanel";
            // 
            // buttonDefaultFormatting
            // 
            resources.ApplyResources(buttonDefaultFormatting, "buttonDefaultFormatting");
            buttonDefaultFormatting.Name = "buttonDefaultFormatting";
            buttonDefaultFormatting.UseVisualStyleBackColor = true;
            buttonDefaultFormatting.Click += new System.EventHandler(buttonDefaultFormatting_Click);
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // textBoxFormatting
            // 
            resources.ApplyResources(textBoxFormatting, "textBoxFormatting");
            textBoxFormatting.Name = "textBoxFormatting";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // buttonPanel1
            // 
            buttonPanel1.ButtonHeight = 23;
            buttonPanel1.ButtonMargin = 8;
            buttonPanel1.ButtonRightMargin = 8;
            buttonPanel1.ButtonTopMargin = 8;
            buttonPanel1.ButtonWidth = 75;
            resources.ApplyResources(buttonPanel1, "buttonPanel1");
            buttonPanel1.MinimumSize = new System.Drawing.Size(257, 39);
            buttonPanel1.Name = "buttonPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(comboBoxStandardContext, 1, 0);
            tableLayoutPanel1.Controls.Add(label5, 0, 1);
            tableLayoutPanel1.Controls.Add(comboBoxPurpose, 1, 1);
            tableLayoutPanel1.Controls.Add(label3, 0, 2);
            tableLayoutPanel1.Controls.Add(textBoxDisplayName, 1, 2);
            tableLayoutPanel1.Controls.Add(label4, 0, 3);
            tableLayoutPanel1.Controls.Add(textBoxDisplayCode, 1, 3);
            tableLayoutPanel1.Controls.Add(textBoxDescription, 1, 5);
            tableLayoutPanel1.Controls.Add(label2, 0, 4);
            tableLayoutPanel1.Controls.Add(label6, 0, 5);
            tableLayoutPanel1.Controls.Add(textBoxContextType, 1, 4);
            tableLayoutPanel1.Controls.Add(label9, 0, 6);
            tableLayoutPanel1.Controls.Add(_textBoxDescriptionXPath, 0, 7);
            tableLayoutPanel1.Controls.Add(label8, 0, 9);
            tableLayoutPanel1.Controls.Add(label7, 0, 8);
            tableLayoutPanel1.Controls.Add(buttonDefaultFormatting, 2, 9);
            tableLayoutPanel1.Controls.Add(colorButton, 2, 8);
            tableLayoutPanel1.Controls.Add(textBoxFormatting, 1, 9);
            tableLayoutPanel1.Controls.Add(colorPanel, 1, 8);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            tableLayoutPanel1.SetColumnSpan(label9, 3);
            label9.Name = "label9";
            // 
            // _textBoxDescriptionXPath
            // 
            resources.ApplyResources(_textBoxDescriptionXPath, "_textBoxDescriptionXPath");
            tableLayoutPanel1.SetColumnSpan(_textBoxDescriptionXPath, 3);
            _textBoxDescriptionXPath.Name = "_textBoxDescriptionXPath";
            _textBoxDescriptionXPath.TextChanged += new System.EventHandler(_textBoxDescriptionXPath_TextChanged);
            // 
            // XmlContextInfoForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Controls.Add(buttonPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "XmlContextInfoForm";
            ShowIcon = false;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(XmlContextInfoForm_FormClosing);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
