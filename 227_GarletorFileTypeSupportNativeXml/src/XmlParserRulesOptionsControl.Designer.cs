using Garletor.FileTypeSupport.Framework.AdministrationUI;

namespace Garletor.FileTypeSupport.Native.Xml
{
	partial class XmlParserRulesOptionsControl : IFilterDefinitionConfiguringControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlParserRulesOptionsControl));
            this.listViewRules = new System.Windows.Forms.ListView();
            this.columnHeaderXPathRule = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTranslateStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTagTypeStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderContextInfo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFormatting = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonMoveRuleUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMoveRuleDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddRule = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEditRule = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemoveRule = new System.Windows.Forms.ToolStripButton();
            this.groupBoxRules = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this._textBoxSearch = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAddRule = new System.Windows.Forms.Button();
            this.buttonEditRule = new System.Windows.Forms.Button();
            this.buttonRemoveRule = new System.Windows.Forms.Button();
            this.buttonRemoveAllRules = new System.Windows.Forms.Button();
            this.buttonImportSettings = new System.Windows.Forms.Button();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this._toolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
            this._toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.openFileDialogImportSettings = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1.SuspendLayout();
            this.groupBoxRules.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewRules
            // 
            resources.ApplyResources(this.listViewRules, "listViewRules");
            this.listViewRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderXPathRule,
            this.columnHeaderTranslateStatus,
            this.columnHeaderTagTypeStatus,
            this.columnHeaderContextInfo,
            this.columnHeaderFormatting});
            this.listViewRules.FullRowSelect = true;
            this.listViewRules.HideSelection = false;
            this.listViewRules.MultiSelect = false;
            this.listViewRules.Name = "listViewRules";
            this.listViewRules.UseCompatibleStateImageBehavior = false;
            this.listViewRules.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewRules_ItemChecked);
            this.listViewRules.SelectedIndexChanged += new System.EventHandler(this.listViewRules_SelectedIndexChanged);
            // 
            // columnHeaderXPathRule
            // 
            resources.ApplyResources(this.columnHeaderXPathRule, "columnHeaderXPathRule");
            // 
            // columnHeaderTranslateStatus
            // 
            resources.ApplyResources(this.columnHeaderTranslateStatus, "columnHeaderTranslateStatus");
            // 
            // columnHeaderTagTypeStatus
            // 
            resources.ApplyResources(this.columnHeaderTagTypeStatus, "columnHeaderTagTypeStatus");
            // 
            // columnHeaderContextInfo
            // 
            resources.ApplyResources(this.columnHeaderContextInfo, "columnHeaderContextInfo");
            // 
            // columnHeaderFormatting
            // 
            resources.ApplyResources(this.columnHeaderFormatting, "columnHeaderFormatting");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMoveRuleUp,
            this.toolStripButtonMoveRuleDown,
            this.toolStripButtonAddRule,
            this.toolStripButtonEditRule,
            this.toolStripButtonRemoveRule});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonMoveRuleUp
            // 
            this.toolStripButtonMoveRuleUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMoveRuleUp.Image = global::Garletor.FileTypeSupport.Native.Xml.XmlFilterResources.MoveItemUp;
            resources.ApplyResources(this.toolStripButtonMoveRuleUp, "toolStripButtonMoveRuleUp");
            this.toolStripButtonMoveRuleUp.Name = "toolStripButtonMoveRuleUp";
            this.toolStripButtonMoveRuleUp.Click += new System.EventHandler(this.toolStripButtonMoveRuleUp_Click);
            // 
            // toolStripButtonMoveRuleDown
            // 
            this.toolStripButtonMoveRuleDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMoveRuleDown.Image = global::Garletor.FileTypeSupport.Native.Xml.XmlFilterResources.MoveItemDown;
            resources.ApplyResources(this.toolStripButtonMoveRuleDown, "toolStripButtonMoveRuleDown");
            this.toolStripButtonMoveRuleDown.Name = "toolStripButtonMoveRuleDown";
            this.toolStripButtonMoveRuleDown.Click += new System.EventHandler(this.toolStripButtonMoveRuleDown_Click);
            // 
            // toolStripButtonAddRule
            // 
            this.toolStripButtonAddRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddRule.Image = global::Garletor.FileTypeSupport.Native.Xml.XmlFilterResources.AddItem;
            resources.ApplyResources(this.toolStripButtonAddRule, "toolStripButtonAddRule");
            this.toolStripButtonAddRule.Name = "toolStripButtonAddRule";
            this.toolStripButtonAddRule.Click += new System.EventHandler(this.toolStripButtonAddRule_Click);
            // 
            // toolStripButtonEditRule
            // 
            this.toolStripButtonEditRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEditRule.Image = global::Garletor.FileTypeSupport.Native.Xml.XmlFilterResources.EditInformation;
            resources.ApplyResources(this.toolStripButtonEditRule, "toolStripButtonEditRule");
            this.toolStripButtonEditRule.Name = "toolStripButtonEditRule";
            this.toolStripButtonEditRule.Click += new System.EventHandler(this.toolStripButtonEditRule_Click);
            // 
            // toolStripButtonRemoveRule
            // 
            this.toolStripButtonRemoveRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRemoveRule.Image = global::Garletor.FileTypeSupport.Native.Xml.XmlFilterResources.RemoveItem;
            resources.ApplyResources(this.toolStripButtonRemoveRule, "toolStripButtonRemoveRule");
            this.toolStripButtonRemoveRule.Name = "toolStripButtonRemoveRule";
            this.toolStripButtonRemoveRule.Click += new System.EventHandler(this.toolStripButtonRemoveRule_Click);
            // 
            // groupBoxRules
            // 
            resources.ApplyResources(this.groupBoxRules, "groupBoxRules");
            this.groupBoxRules.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxRules.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxRules.Controls.Add(this.toolStrip1);
            this.groupBoxRules.Controls.Add(this.listViewRules);
            this.groupBoxRules.Controls.Add(this.toolStrip2);
            this.groupBoxRules.Name = "groupBoxRules";
            this.groupBoxRules.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._textBoxSearch, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _textBoxSearch
            // 
            resources.ApplyResources(this._textBoxSearch, "_textBoxSearch");
            this._textBoxSearch.Name = "_textBoxSearch";
            this._textBoxSearch.TextChanged += new System.EventHandler(this._textBoxSearch_TextChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.buttonAddRule, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonEditRule, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonRemoveRule, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonRemoveAllRules, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonImportSettings, 4, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // buttonAddRule
            // 
            resources.ApplyResources(this.buttonAddRule, "buttonAddRule");
            this.buttonAddRule.Name = "buttonAddRule";
            this.buttonAddRule.UseVisualStyleBackColor = true;
            this.buttonAddRule.Click += new System.EventHandler(this.buttonAddRule_Click);
            // 
            // buttonEditRule
            // 
            resources.ApplyResources(this.buttonEditRule, "buttonEditRule");
            this.buttonEditRule.Name = "buttonEditRule";
            this.buttonEditRule.UseVisualStyleBackColor = true;
            this.buttonEditRule.Click += new System.EventHandler(this.buttonEditRule_Click);
            // 
            // buttonRemoveRule
            // 
            resources.ApplyResources(this.buttonRemoveRule, "buttonRemoveRule");
            this.buttonRemoveRule.Name = "buttonRemoveRule";
            this.buttonRemoveRule.UseVisualStyleBackColor = true;
            this.buttonRemoveRule.Click += new System.EventHandler(this.buttonRemoveRule_Click);
            // 
            // buttonRemoveAllRules
            // 
            resources.ApplyResources(this.buttonRemoveAllRules, "buttonRemoveAllRules");
            this.buttonRemoveAllRules.Name = "buttonRemoveAllRules";
            this.buttonRemoveAllRules.UseVisualStyleBackColor = true;
            this.buttonRemoveAllRules.Click += new System.EventHandler(this.buttonRemoveAllRules_Click);
            // 
            // buttonImportSettings
            // 
            resources.ApplyResources(this.buttonImportSettings, "buttonImportSettings");
            this.buttonImportSettings.Name = "buttonImportSettings";
            this.buttonImportSettings.UseVisualStyleBackColor = true;
            this.buttonImportSettings.Click += new System.EventHandler(this.buttonImportSettings_Click);
            // 
            // toolStrip2
            // 
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripButtonPrevious,
            this._toolStripButtonNext});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // _toolStripButtonPrevious
            // 
            this._toolStripButtonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolStripButtonPrevious.Image = global::Garletor.FileTypeSupport.Native.Xml.XmlFilterResources.arrow_up_green_0001;
            resources.ApplyResources(this._toolStripButtonPrevious, "_toolStripButtonPrevious");
            this._toolStripButtonPrevious.Name = "_toolStripButtonPrevious";
            this._toolStripButtonPrevious.Click += new System.EventHandler(this._toolStripButtonPrevious_Click);
            // 
            // _toolStripButtonNext
            // 
            this._toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._toolStripButtonNext.Image = global::Garletor.FileTypeSupport.Native.Xml.XmlFilterResources.arrow_down_green_0001;
            resources.ApplyResources(this._toolStripButtonNext, "_toolStripButtonNext");
            this._toolStripButtonNext.Name = "_toolStripButtonNext";
            this._toolStripButtonNext.Click += new System.EventHandler(this._toolStripButtonNext_Click);
            // 
            // openFileDialogImportSettings
            // 
            resources.ApplyResources(this.openFileDialogImportSettings, "openFileDialogImportSettings");
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRules);
            this.Name = "XmlParserRulesOptionsControl";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBoxRules.ResumeLayout(false);
            this.groupBoxRules.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion

        private System.Windows.Forms.ListView listViewRules;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveRuleUp;
        private System.Windows.Forms.ToolStripButton toolStripButtonMoveRuleDown;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddRule;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemoveRule;
        private System.Windows.Forms.GroupBox groupBoxRules;
        private System.Windows.Forms.ToolStripButton toolStripButtonEditRule;
        private System.Windows.Forms.OpenFileDialog openFileDialogImportSettings;
        private System.Windows.Forms.Button buttonRemoveRule;
        private System.Windows.Forms.Button buttonEditRule;
        private System.Windows.Forms.Button buttonAddRule;
        private System.Windows.Forms.ColumnHeader columnHeaderXPathRule;
        private System.Windows.Forms.ColumnHeader columnHeaderTranslateStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderTagTypeStatus;
        private System.Windows.Forms.Button buttonRemoveAllRules;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _textBoxSearch;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton _toolStripButtonPrevious;
        private System.Windows.Forms.ToolStripButton _toolStripButtonNext;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button buttonImportSettings;
        private System.Windows.Forms.ColumnHeader columnHeaderContextInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderFormatting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

	}
}
