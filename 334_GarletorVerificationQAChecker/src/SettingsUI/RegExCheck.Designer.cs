using System;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    partial class RegExCheck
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegExCheck));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tbAdvancedDescr = new System.Windows.Forms.TextBox();
            this.tb_RegExSource = new System.Windows.Forms.TextBox();
            this.tbAdvancedRTarget = new System.Windows.Forms.TextBox();
            this.cbbAdvancedCond = new System.Windows.Forms.ComboBox();
            this.b_Action = new Garletor.Verification.QAChecker.SettingsUI.SplitButton();
            this.cMS_Action = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.examples = new System.Windows.Forms.ToolStripMenuItem();
            this.percentspace = new System.Windows.Forms.ToolStripMenuItem();
            this.ipaddress = new System.Windows.Forms.ToolStripMenuItem();
            this.spacemissing = new System.Windows.Forms.ToolStripMenuItem();
            this.spacebefore = new System.Windows.Forms.ToolStripMenuItem();
            this.multiplespaces = new System.Windows.Forms.ToolStripMenuItem();
            this.multipledots = new System.Windows.Forms.ToolStripMenuItem();
            this.explicitTab = new System.Windows.Forms.ToolStripMenuItem();
            this.spaceBeforeColon = new System.Windows.Forms.ToolStripMenuItem();
            this.containsEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.containsWebLink = new System.Windows.Forms.ToolStripMenuItem();
            this.exportItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbAdvancedInsensitive = new System.Windows.Forms.CheckBox();
            this.sev_RegEx = new Garletor.Verification.QAChecker.SettingsUI.SevDropDown();
            this.tv_RegExRules = new Garletor.Verification.QAChecker.SettingsUI.RegRuleView();
            this.cb_RegEx = new System.Windows.Forms.CheckBox();
            this.tt_RegEx = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.exportRules = new System.Windows.Forms.SaveFileDialog();
            this.importRules = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.cMS_Action.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Controls.Add(this.sev_RegEx);
            this.groupBox1.Controls.Add(this.tv_RegExRules);
            this.groupBox1.Controls.Add(this.cb_RegEx);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbAdvancedDescr, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tb_RegExSource, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbAdvancedRTarget, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbbAdvancedCond, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.b_Action, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbAdvancedInsensitive, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Image = global::Garletor.Verification.QAChecker.Properties.Resources.condition;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regex;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::Garletor.Verification.QAChecker.Properties.Resources.description;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // tbAdvancedDescr
            // 
            resources.ApplyResources(this.tbAdvancedDescr, "tbAdvancedDescr");
            this.tableLayoutPanel1.SetColumnSpan(this.tbAdvancedDescr, 2);
            this.tbAdvancedDescr.Name = "tbAdvancedDescr";
            // 
            // tb_RegExSource
            // 
            resources.ApplyResources(this.tb_RegExSource, "tb_RegExSource");
            this.tableLayoutPanel1.SetColumnSpan(this.tb_RegExSource, 2);
            this.tb_RegExSource.Name = "tb_RegExSource";
            this.tb_RegExSource.TextChanged += new System.EventHandler(this.tb_RegExSource_TextChanged);
            // 
            // tbAdvancedRTarget
            // 
            resources.ApplyResources(this.tbAdvancedRTarget, "tbAdvancedRTarget");
            this.tableLayoutPanel1.SetColumnSpan(this.tbAdvancedRTarget, 2);
            this.tbAdvancedRTarget.Name = "tbAdvancedRTarget";
            this.tbAdvancedRTarget.TextChanged += new System.EventHandler(this.tbAdvancedRTarget_TextChanged);
            // 
            // cbbAdvancedCond
            // 
            resources.ApplyResources(this.cbbAdvancedCond, "cbbAdvancedCond");
            this.tableLayoutPanel1.SetColumnSpan(this.cbbAdvancedCond, 2);
            this.cbbAdvancedCond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbAdvancedCond.DropDownWidth = 350;
            this.cbbAdvancedCond.FormattingEnabled = true;
            this.cbbAdvancedCond.Name = "cbbAdvancedCond";
            this.cbbAdvancedCond.SelectedIndexChanged += new System.EventHandler(this.cbbAdvancedCond_SelectedIndexChanged);
            // 
            // b_Action
            // 
            this.b_Action.AlwaysDropDown = true;
            this.b_Action.AlwaysHoverChange = true;
            resources.ApplyResources(this.b_Action, "b_Action");
            this.b_Action.ContextMenuStrip = this.cMS_Action;
            this.b_Action.Name = "b_Action";
            this.tt_RegEx.SetToolTip(this.b_Action, resources.GetString("b_Action.ToolTip"));
            this.b_Action.UseVisualStyleBackColor = true;
            // 
            // cMS_Action

            // 
            this.cMS_Action.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cMS_Action.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addItemToolStripMenuItem,
            this.updateItemToolStripMenuItem,
            this.removeItemToolStripMenuItem,
            this.cleanItemsToolStripMenuItem,
            this.examples,
            this.exportItemsToolStripMenuItem,
            this.importItemsToolStripMenuItem,
            this.filterItemsToolStripMenuItem,
            this.clearFilterToolStripMenuItem});
            this.cMS_Action.Name = "cMS_Action";
            resources.ApplyResources(this.cMS_Action, "cMS_Action");
            this.cMS_Action.Opening += new System.ComponentModel.CancelEventHandler(this.cm_Action_Opening);
            this.cMS_Action.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cm_Action_ItemClicked);
            // 
            // addItemToolStripMenuItem
            // 
            this.addItemToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.add;
            this.addItemToolStripMenuItem.Name = "addItemToolStripMenuItem";
            resources.ApplyResources(this.addItemToolStripMenuItem, "addItemToolStripMenuItem");
            // 
            // updateItemToolStripMenuItem
            // 
            this.updateItemToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.restore;
            this.updateItemToolStripMenuItem.Name = "updateItemToolStripMenuItem";
            resources.ApplyResources(this.updateItemToolStripMenuItem, "updateItemToolStripMenuItem");
            // 
            // removeItemToolStripMenuItem
            // 
            this.removeItemToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.selection_delete;
            this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
            resources.ApplyResources(this.removeItemToolStripMenuItem, "removeItemToolStripMenuItem");
            // 
            // cleanItemsToolStripMenuItem
            // 
            this.cleanItemsToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.delete;
            this.cleanItemsToolStripMenuItem.Name = "cleanItemsToolStripMenuItem";
            resources.ApplyResources(this.cleanItemsToolStripMenuItem, "cleanItemsToolStripMenuItem");
            // 
            // examples
            // 
            this.examples.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.percentspace,
            this.ipaddress,
            this.spacemissing,
            this.spacebefore,
            this.multiplespaces,
            this.multipledots,
            this.explicitTab,
            this.spaceBeforeColon,
            this.containsEmail,
            this.containsWebLink});
            this.examples.Image = global::Garletor.Verification.QAChecker.Properties.Resources.example;
            this.examples.Name = "examples";
            resources.ApplyResources(this.examples, "examples");
            this.examples.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.examplesToolStripMenuItem_DropDownItemClicked);
            // 
            // percentspace
            // 
            this.percentspace.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.percentspace.Name = "percentspace";
            resources.ApplyResources(this.percentspace, "percentspace");
            // 
            // ipaddress
            // 
            this.ipaddress.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.ipaddress.Name = "ipaddress";
            resources.ApplyResources(this.ipaddress, "ipaddress");
            // 
            // spacemissing
            // 
            this.spacemissing.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.spacemissing.Name = "spacemissing";
            resources.ApplyResources(this.spacemissing, "spacemissing");
            // 
            // spacebefore
            // 
            this.spacebefore.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.spacebefore.Name = "spacebefore";
            resources.ApplyResources(this.spacebefore, "spacebefore");
            // 
            // multiplespaces
            // 
            this.multiplespaces.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.multiplespaces.Name = "multiplespaces";
            resources.ApplyResources(this.multiplespaces, "multiplespaces");
            // 
            // multipledots
            // 
            this.multipledots.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.multipledots.Name = "multipledots";
            resources.ApplyResources(this.multipledots, "multipledots");
            // 
            // explicitTab
            // 
            this.explicitTab.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.explicitTab.Name = "explicitTab";
            resources.ApplyResources(this.explicitTab, "explicitTab");
            // 
            // spaceBeforeColon
            // 
            this.spaceBeforeColon.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.spaceBeforeColon.Name = "spaceBeforeColon";
            resources.ApplyResources(this.spaceBeforeColon, "spaceBeforeColon");
            // 
            // containsEmail
            // 
            this.containsEmail.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.containsEmail.Name = "containsEmail";
            resources.ApplyResources(this.containsEmail, "containsEmail");
            // 
            // containsWebLink
            // 
            this.containsWebLink.Image = global::Garletor.Verification.QAChecker.Properties.Resources.regextarget;
            this.containsWebLink.Name = "containsWebLink";
            resources.ApplyResources(this.containsWebLink, "containsWebLink");
            // 
            // exportItemsToolStripMenuItem
            // 
            this.exportItemsToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.export;
            this.exportItemsToolStripMenuItem.Name = "exportItemsToolStripMenuItem";
            resources.ApplyResources(this.exportItemsToolStripMenuItem, "exportItemsToolStripMenuItem");
            // 
            // importItemsToolStripMenuItem
            // 
            this.importItemsToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.import;
            this.importItemsToolStripMenuItem.Name = "importItemsToolStripMenuItem";
            resources.ApplyResources(this.importItemsToolStripMenuItem, "importItemsToolStripMenuItem");
            // 
            // filterItemsToolStripMenuItem
            // 
            this.filterItemsToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.filter;
            this.filterItemsToolStripMenuItem.Name = "filterItemsToolStripMenuItem";
            resources.ApplyResources(this.filterItemsToolStripMenuItem, "filterItemsToolStripMenuItem");
            // 
            // clearFilterToolStripMenuItem
            // 
            this.clearFilterToolStripMenuItem.Image = global::Garletor.Verification.QAChecker.Properties.Resources.filter_clear;
            this.clearFilterToolStripMenuItem.Name = "clearFilterToolStripMenuItem";
            resources.ApplyResources(this.clearFilterToolStripMenuItem, "clearFilterToolStripMenuItem");
            // 
            // cbAdvancedInsensitive
            // 
            resources.ApplyResources(this.cbAdvancedInsensitive, "cbAdvancedInsensitive");
            this.tableLayoutPanel1.SetColumnSpan(this.cbAdvancedInsensitive, 3);
            this.cbAdvancedInsensitive.Name = "cbAdvancedInsensitive";
            this.cbAdvancedInsensitive.UseVisualStyleBackColor = true;
            // 
            // sev_RegEx
            // 
            resources.ApplyResources(this.sev_RegEx, "sev_RegEx");
            this.sev_RegEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_RegEx.ErrorNumber = -1;
            this.sev_RegEx.FormattingEnabled = true;
            this.sev_RegEx.Name = "sev_RegEx";
            this.tt_RegEx.SetToolTip(this.sev_RegEx, resources.GetString("sev_RegEx.ToolTip"));
            // 
            // tv_RegExRules
            // 
            resources.ApplyResources(this.tv_RegExRules, "tv_RegExRules");
            this.tv_RegExRules.HideSelection = false;
            this.tv_RegExRules.Name = "tv_RegExRules";
            this.tv_RegExRules.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_RegExRules_NodeMouseClick);
            // 
            // cb_RegEx
            // 
            resources.ApplyResources(this.cb_RegEx, "cb_RegEx");
            this.cb_RegEx.Name = "cb_RegEx";
            this.tt_RegEx.SetToolTip(this.cb_RegEx, resources.GetString("cb_RegEx.ToolTip"));
            this.cb_RegEx.UseVisualStyleBackColor = true;
            this.cb_RegEx.CheckedChanged += new System.EventHandler(this.cb_RegEx_CheckedChanged);
            // 
            // tt_RegEx
            // 
            this.tt_RegEx.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tt_RegEx.ToolTipTitle = global::Garletor.Verification.QAChecker.StringResources.ToolTipTitle;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // exportRules
            // 
            resources.ApplyResources(this.exportRules, "exportRules");
            // 
            // importRules
            // 
            resources.ApplyResources(this.importRules, "importRules");
            this.importRules.Multiselect = true;
            // 
            // RegExCheck
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "RegExCheck";
            this.Load += new System.EventHandler(this.RegExCheck_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.cMS_Action.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbAdvancedInsensitive;
        private System.Windows.Forms.TextBox tbAdvancedRTarget;
        private System.Windows.Forms.ComboBox cbbAdvancedCond;
        private System.Windows.Forms.TextBox tb_RegExSource;
        private System.Windows.Forms.CheckBox cb_RegEx;
        private System.Windows.Forms.TextBox tbAdvancedDescr;
        private RegRuleView tv_RegExRules;
        private SevDropDown sev_RegEx;
        private System.Windows.Forms.ToolTip tt_RegEx;
        private SplitButton b_Action;
        private System.Windows.Forms.ContextMenuStrip cMS_Action;
        private System.Windows.Forms.ToolStripMenuItem addItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleanItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem examples;
        private System.Windows.Forms.ToolStripMenuItem percentspace;
        private System.Windows.Forms.ToolStripMenuItem ipaddress;
        private System.Windows.Forms.ToolStripMenuItem spacemissing;
        private System.Windows.Forms.ToolStripMenuItem spacebefore;
        private System.Windows.Forms.ToolStripMenuItem multiplespaces;
        private System.Windows.Forms.ToolStripMenuItem multipledots;
        private System.Windows.Forms.ToolStripMenuItem explicitTab;
        private System.Windows.Forms.ToolStripMenuItem spaceBeforeColon;
        private System.Windows.Forms.ToolStripMenuItem containsEmail;
        private System.Windows.Forms.ToolStripMenuItem containsWebLink;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem exportItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importItemsToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog exportRules;
        private System.Windows.Forms.OpenFileDialog importRules;
        private System.Windows.Forms.ToolStripMenuItem filterItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearFilterToolStripMenuItem;
    }
}
