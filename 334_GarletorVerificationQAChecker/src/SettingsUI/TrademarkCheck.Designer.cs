namespace Garletor.Verification.QAChecker.SettingsUI
{
    partial class TrademarkCheck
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrademarkCheck));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_TrademarkCheck = new System.Windows.Forms.CheckBox();
            this.tb_TradeMarkString = new System.Windows.Forms.TextBox();
            this.b_Action = new Garletor.Verification.QAChecker.SettingsUI.SplitButton();
            this.cMS_Action = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sev_TrademarkCheck = new Garletor.Verification.QAChecker.SettingsUI.SevDropDown();
            this.lv_TrademarkStrings = new Garletor.Verification.QAChecker.SettingsUI.TradeMarkList();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tt_Trademarks = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cMS_Action.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Controls.Add(this.lv_TrademarkStrings);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_TrademarkCheck, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tb_TradeMarkString, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.b_Action, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.sev_TrademarkCheck, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // cb_TrademarkCheck
            // 
            resources.ApplyResources(this.cb_TrademarkCheck, "cb_TrademarkCheck");
            this.cb_TrademarkCheck.Name = "cb_TrademarkCheck";
            this.tt_Trademarks.SetToolTip(this.cb_TrademarkCheck, resources.GetString("cb_TrademarkCheck.ToolTip"));
            this.cb_TrademarkCheck.UseVisualStyleBackColor = true;
            this.cb_TrademarkCheck.CheckedChanged += new System.EventHandler(this.cb_TrademarkCheck_CheckedChanged);
            // 
            // tb_TradeMarkString
            // 
            resources.ApplyResources(this.tb_TradeMarkString, "tb_TradeMarkString");
            this.tb_TradeMarkString.Name = "tb_TradeMarkString";
            // 
            // b_Action
            // 
            this.b_Action.AlwaysDropDown = true;
            this.b_Action.AlwaysHoverChange = true;
            resources.ApplyResources(this.b_Action, "b_Action");
            this.b_Action.ContextMenuStrip = this.cMS_Action;
            this.b_Action.Name = "b_Action";
            this.tt_Trademarks.SetToolTip(this.b_Action, resources.GetString("b_Action.ToolTip"));
            this.b_Action.UseVisualStyleBackColor = true;
            // 
            // cMS_Action
            // 
            this.cMS_Action.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addItemToolStripMenuItem,
            this.updateItemToolStripMenuItem,
            this.removeItemToolStripMenuItem,
            this.cleanItemsToolStripMenuItem});
            this.cMS_Action.Name = "cMS_Action";
            resources.ApplyResources(this.cMS_Action, "cMS_Action");
            this.cMS_Action.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cMS_Action_ItemClicked);
            this.cMS_Action.Opening += new System.ComponentModel.CancelEventHandler(this.cMS_Action_Opening);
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
            // sev_TrademarkCheck
            // 
            resources.ApplyResources(this.sev_TrademarkCheck, "sev_TrademarkCheck");
            this.sev_TrademarkCheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_TrademarkCheck.ErrorNumber = -1;
            this.sev_TrademarkCheck.FormattingEnabled = true;
            this.sev_TrademarkCheck.Name = "sev_TrademarkCheck";
            this.tt_Trademarks.SetToolTip(this.sev_TrademarkCheck, resources.GetString("sev_TrademarkCheck.ToolTip"));
            // 
            // lv_TrademarkStrings
            // 
            resources.ApplyResources(this.lv_TrademarkStrings, "lv_TrademarkStrings");
            this.lv_TrademarkStrings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lv_TrademarkStrings.FullRowSelect = true;
            this.lv_TrademarkStrings.GridLines = true;
            this.lv_TrademarkStrings.HideSelection = false;
            this.lv_TrademarkStrings.Name = "lv_TrademarkStrings";
            this.lv_TrademarkStrings.UseCompatibleStateImageBehavior = false;
            this.lv_TrademarkStrings.View = System.Windows.Forms.View.Details;
            this.lv_TrademarkStrings.SelectedIndexChanged += new System.EventHandler(this.lv_TrademarkStrings_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // tt_Trademarks
            // 
            this.tt_Trademarks.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tt_Trademarks.ToolTipTitle = StringResources.ToolTipTitle;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "TrademarkCheck";
            this.Resize += new System.EventHandler(this.TrademarkCheck_Resize);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cMS_Action.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip cMS_Action;
        private System.Windows.Forms.ToolStripMenuItem addItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleanItemsToolStripMenuItem;
        private System.Windows.Forms.TextBox tb_TradeMarkString;
        private System.Windows.Forms.CheckBox cb_TrademarkCheck;
        private System.Windows.Forms.Label label1;
        private SplitButton b_Action;
        private TradeMarkList lv_TrademarkStrings;
        private SevDropDown sev_TrademarkCheck;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolTip tt_Trademarks;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
