namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    partial class CommonSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkExtractComments = new System.Windows.Forms.CheckBox();
            this.checkExtractProperties = new System.Windows.Forms.CheckBox();
            this.checkDocComplex = new System.Windows.Forms.CheckBox();
            this.checkChangesHandling = new System.Windows.Forms.CheckBox();
            this.checkSoftReturnsAsStructure = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.comboDocHyperlinks = new System.Windows.Forms.ComboBox();
            this.checkBoxBookMark = new System.Windows.Forms.CheckBox();
            this.checkBoxtw4winMark = new System.Windows.Forms.CheckBox();
            this.cb_SymbolsAsTags = new System.Windows.Forms.CheckBox();
            this.groupOtherSettings = new System.Windows.Forms.GroupBox();
            this.toolTipComments = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.groupOtherSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkExtractComments, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkExtractProperties, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkDocComplex, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkChangesHandling, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkSoftReturnsAsStructure, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label28, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.comboDocHyperlinks, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxBookMark, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxtw4winMark, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cb_SymbolsAsTags, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // checkExtractComments
            // 
            resources.ApplyResources(this.checkExtractComments, "checkExtractComments");
            this.checkExtractComments.Checked = true;
            this.checkExtractComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.checkExtractComments, 2);
            this.checkExtractComments.Name = "checkExtractComments";
            this.toolTipComments.SetToolTip(this.checkExtractComments, resources.GetString("checkExtractComments.ToolTip"));
            // 
            // checkExtractProperties
            // 
            resources.ApplyResources(this.checkExtractProperties, "checkExtractProperties");
            this.tableLayoutPanel1.SetColumnSpan(this.checkExtractProperties, 2);
            this.checkExtractProperties.Name = "checkExtractProperties";
            this.toolTipComments.SetToolTip(this.checkExtractProperties, resources.GetString("checkExtractProperties.ToolTip"));
            // 
            // checkDocComplex
            // 
            resources.ApplyResources(this.checkDocComplex, "checkDocComplex");
            this.tableLayoutPanel1.SetColumnSpan(this.checkDocComplex, 2);
            this.checkDocComplex.Name = "checkDocComplex";
            this.toolTipComments.SetToolTip(this.checkDocComplex, resources.GetString("checkDocComplex.ToolTip"));
            // 
            // checkChangesHandling
            // 
            resources.ApplyResources(this.checkChangesHandling, "checkChangesHandling");
            this.tableLayoutPanel1.SetColumnSpan(this.checkChangesHandling, 2);
            this.checkChangesHandling.Name = "checkChangesHandling";
            this.toolTipComments.SetToolTip(this.checkChangesHandling, resources.GetString("checkChangesHandling.ToolTip"));
            // 
            // checkSoftReturnsAsStructure
            // 
            resources.ApplyResources(this.checkSoftReturnsAsStructure, "checkSoftReturnsAsStructure");
            this.tableLayoutPanel1.SetColumnSpan(this.checkSoftReturnsAsStructure, 2);
            this.checkSoftReturnsAsStructure.Name = "checkSoftReturnsAsStructure";
            this.toolTipComments.SetToolTip(this.checkSoftReturnsAsStructure, resources.GetString("checkSoftReturnsAsStructure.ToolTip"));
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.toolTipComments.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
            // 
            // comboDocHyperlinks
            // 
            resources.ApplyResources(this.comboDocHyperlinks, "comboDocHyperlinks");
            this.comboDocHyperlinks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDocHyperlinks.Name = "comboDocHyperlinks";
            this.toolTipComments.SetToolTip(this.comboDocHyperlinks, resources.GetString("comboDocHyperlinks.ToolTip"));
            // 
            // checkBoxBookMark
            // 
            resources.ApplyResources(this.checkBoxBookMark, "checkBoxBookMark");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxBookMark, 2);
            this.checkBoxBookMark.Name = "checkBoxBookMark";
            this.toolTipComments.SetToolTip(this.checkBoxBookMark, resources.GetString("checkBoxBookMark.ToolTip"));
            // 
            // checkBoxtw4winMark
            // 
            resources.ApplyResources(this.checkBoxtw4winMark, "checkBoxtw4winMark");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxtw4winMark, 2);
            this.checkBoxtw4winMark.Name = "checkBoxtw4winMark";
            this.toolTipComments.SetToolTip(this.checkBoxtw4winMark, resources.GetString("checkBoxtw4winMark.ToolTip"));
            // 
            // cb_SymbolsAsTags
            // 
            resources.ApplyResources(this.cb_SymbolsAsTags, "cb_SymbolsAsTags");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_SymbolsAsTags, 2);
            this.cb_SymbolsAsTags.Name = "cb_SymbolsAsTags";
            this.toolTipComments.SetToolTip(this.cb_SymbolsAsTags, resources.GetString("cb_SymbolsAsTags.ToolTip"));
            // 
            // groupOtherSettings
            // 
            this.groupOtherSettings.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupOtherSettings, "groupOtherSettings");
            this.groupOtherSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupOtherSettings.Name = "groupOtherSettings";
            this.groupOtherSettings.TabStop = false;
            // 
            // CommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOtherSettings);
            this.Name = "CommonSettingsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupOtherSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupOtherSettings;
        private System.Windows.Forms.ToolTip toolTipComments;
        private System.Windows.Forms.CheckBox checkExtractComments;
        private System.Windows.Forms.CheckBox checkExtractProperties;
        private System.Windows.Forms.CheckBox checkDocComplex;
        private System.Windows.Forms.CheckBox checkChangesHandling;
        private System.Windows.Forms.CheckBox checkSoftReturnsAsStructure;
        private System.Windows.Forms.CheckBox checkBoxBookMark;
        private System.Windows.Forms.CheckBox checkBoxtw4winMark;
        private System.Windows.Forms.CheckBox cb_SymbolsAsTags;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox comboDocHyperlinks;
    }
}
