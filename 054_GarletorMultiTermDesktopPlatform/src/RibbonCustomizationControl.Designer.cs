namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    partial class RibbonCustomizationControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCustomizeRibbon;
        private System.Windows.Forms.ListView listViewActions;
        private System.Windows.Forms.Panel panelCustomizeActions;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.TreeView treeViewTabs;
        private System.Windows.Forms.Panel panelOrder;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Panel panelNewItems;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnNewGroup;
        private System.Windows.Forms.Button btnNewTab;
        private System.Windows.Forms.ImageList imageListActions;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.ColumnHeader columnHeaderCategory;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNewItems;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonCustomizationControl));
            this.tableLayoutPanelCustomizeRibbon = new System.Windows.Forms.TableLayoutPanel();
            this.listViewActions = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCategory = new System.Windows.Forms.ColumnHeader();
            this.imageListActions = new System.Windows.Forms.ImageList(this.components);
            this.panelCustomizeActions = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.treeViewTabs = new System.Windows.Forms.TreeView();
            this.panelOrder = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.panelNewItems = new System.Windows.Forms.Panel();
            this.tableLayoutPanelNewItems = new System.Windows.Forms.TableLayoutPanel();
            this.btnNewTab = new System.Windows.Forms.Button();
            this.btnNewGroup = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tableLayoutPanelCustomizeRibbon.SuspendLayout();
            this.panelCustomizeActions.SuspendLayout();
            this.panelOrder.SuspendLayout();
            this.panelNewItems.SuspendLayout();
            this.tableLayoutPanelNewItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelCustomizeRibbon
            // 
            resources.ApplyResources(this.tableLayoutPanelCustomizeRibbon, "tableLayoutPanelCustomizeRibbon");
            this.tableLayoutPanelCustomizeRibbon.Controls.Add(this.listViewActions, 0, 0);
            this.tableLayoutPanelCustomizeRibbon.Controls.Add(this.panelCustomizeActions, 1, 0);
            this.tableLayoutPanelCustomizeRibbon.Controls.Add(this.treeViewTabs, 2, 0);
            this.tableLayoutPanelCustomizeRibbon.Controls.Add(this.panelOrder, 3, 0);
            this.tableLayoutPanelCustomizeRibbon.Controls.Add(this.panelNewItems, 2, 1);
            this.tableLayoutPanelCustomizeRibbon.Name = "tableLayoutPanelCustomizeRibbon";
            // 
            // listViewActions
            // 
            resources.ApplyResources(this.listViewActions, "listViewActions");
            this.listViewActions.AutoArrange = false;
            this.listViewActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderCategory});
            this.listViewActions.FullRowSelect = true;
            this.listViewActions.GridLines = true;
            this.listViewActions.HideSelection = false;
            this.listViewActions.LargeImageList = this.imageListActions;
            this.listViewActions.MultiSelect = false;
            this.listViewActions.Name = "listViewActions";
            this.tableLayoutPanelCustomizeRibbon.SetRowSpan(this.listViewActions, 2);
            this.listViewActions.ShowGroups = false;
            this.listViewActions.SmallImageList = this.imageListActions;
            this.listViewActions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewActions.UseCompatibleStateImageBehavior = false;
            this.listViewActions.View = System.Windows.Forms.View.Details;
            this.listViewActions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewActions_ColumnClick);
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderCategory
            // 
            resources.ApplyResources(this.columnHeaderCategory, "columnHeaderCategory");
            // 
            // imageListActions
            // 
            this.imageListActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListActions.ImageStream")));
            this.imageListActions.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListActions.Images.SetKeyName(0, "blank.ico");
            // 
            // panelCustomizeActions
            // 
            resources.ApplyResources(this.panelCustomizeActions, "panelCustomizeActions");
            this.panelCustomizeActions.Controls.Add(this.btnAdd);
            this.panelCustomizeActions.Controls.Add(this.btnRemove);
            this.panelCustomizeActions.Name = "panelCustomizeActions";
            this.tableLayoutPanelCustomizeRibbon.SetRowSpan(this.panelCustomizeActions, 2);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // treeViewTabs
            // 
            this.treeViewTabs.CheckBoxes = true;
            resources.ApplyResources(this.treeViewTabs, "treeViewTabs");
            this.treeViewTabs.FullRowSelect = true;
            this.treeViewTabs.HideSelection = false;
            this.treeViewTabs.ImageList = this.imageListActions;
            this.treeViewTabs.LabelEdit = true;
            this.treeViewTabs.Name = "treeViewTabs";
            this.treeViewTabs.ShowNodeToolTips = true;
            this.treeViewTabs.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewTabs_BeforeLabelEdit);
            this.treeViewTabs.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewTabs_AfterLabelEdit);
            this.treeViewTabs.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTabs_AfterCheck);
            this.treeViewTabs.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewTabs_BeforeSelect);
            this.treeViewTabs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewTabs_KeyDown);
            // 
            // panelOrder
            // 
            resources.ApplyResources(this.panelOrder, "panelOrder");
            this.panelOrder.Controls.Add(this.btnDown);
            this.panelOrder.Controls.Add(this.btnUp);
            this.panelOrder.Name = "panelOrder";
            this.tableLayoutPanelCustomizeRibbon.SetRowSpan(this.panelOrder, 2);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // panelNewItems
            // 
            resources.ApplyResources(this.panelNewItems, "panelNewItems");
            this.panelNewItems.Controls.Add(this.tableLayoutPanelNewItems);
            this.panelNewItems.Name = "panelNewItems";
            // 
            // tableLayoutPanelNewItems
            // 
            resources.ApplyResources(this.tableLayoutPanelNewItems, "tableLayoutPanelNewItems");
            this.tableLayoutPanelNewItems.Controls.Add(this.btnNewTab, 0, 0);
            this.tableLayoutPanelNewItems.Controls.Add(this.btnNewGroup, 1, 0);
            this.tableLayoutPanelNewItems.Controls.Add(this.btnRename, 2, 0);
            this.tableLayoutPanelNewItems.Controls.Add(this.btnReset, 1, 1);
            this.tableLayoutPanelNewItems.Name = "tableLayoutPanelNewItems";
            // 
            // btnNewTab
            // 
            resources.ApplyResources(this.btnNewTab, "btnNewTab");
            this.btnNewTab.Name = "btnNewTab";
            this.btnNewTab.UseVisualStyleBackColor = true;
            this.btnNewTab.Click += new System.EventHandler(this.btnNewTab_Click);
            // 
            // btnNewGroup
            // 
            resources.ApplyResources(this.btnNewGroup, "btnNewGroup");
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.UseVisualStyleBackColor = true;
            this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.Name = "btnRename";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // RibbonCustomizationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelCustomizeRibbon);
            this.Name = "RibbonCustomizationControl";
            this.tableLayoutPanelCustomizeRibbon.ResumeLayout(false);
            this.tableLayoutPanelCustomizeRibbon.PerformLayout();
            this.panelCustomizeActions.ResumeLayout(false);
            this.panelCustomizeActions.PerformLayout();
            this.panelOrder.ResumeLayout(false);
            this.panelOrder.PerformLayout();
            this.panelNewItems.ResumeLayout(false);
            this.panelNewItems.PerformLayout();
            this.tableLayoutPanelNewItems.ResumeLayout(false);
            this.tableLayoutPanelNewItems.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
