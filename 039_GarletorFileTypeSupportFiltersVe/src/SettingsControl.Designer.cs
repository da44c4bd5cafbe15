namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI
{
	partial class Settings
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.cb_Enable = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cb_Order = new System.Windows.Forms.CheckBox();
			this.cmb_Deleted = new System.Windows.Forms.ComboBox();
			this.cmb_Added = new System.Windows.Forms.ComboBox();
			this.cmb_Order = new System.Windows.Forms.ComboBox();
			this.cmb_Ghost = new System.Windows.Forms.ComboBox();
			this.cb_Ghost = new System.Windows.Forms.CheckBox();
			this.cb_Space = new System.Windows.Forms.CheckBox();
			this.cb_TagsAdded = new System.Windows.Forms.CheckBox();
			this.cb_TagsDeleted = new System.Windows.Forms.CheckBox();
			this.cmb_Space = new System.Windows.Forms.ComboBox();
			this.cb_IgnoreHardspaceDiff = new System.Windows.Forms.CheckBox();
			this.cb_IgnoreLockedContent = new System.Windows.Forms.CheckBox();
			this.cb_IgnoreFormatting = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.cb_Enable, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.cb_IgnoreHardspaceDiff, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.cb_IgnoreLockedContent, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.cb_IgnoreFormatting, 0, 2);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// cb_Enable
			// 
			resources.ApplyResources(this.cb_Enable, "cb_Enable");
			this.cb_Enable.Checked = true;
			this.cb_Enable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_Enable.Name = "cb_Enable";
			this.toolTip1.SetToolTip(this.cb_Enable, resources.GetString("cb_Enable.ToolTip"));
			this.cb_Enable.UseVisualStyleBackColor = true;
			this.cb_Enable.CheckedChanged += new System.EventHandler(this.cb_Enable_CheckedChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.tableLayoutPanel1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.cb_Order, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.cmb_Deleted, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.cmb_Added, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cmb_Order, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.cmb_Ghost, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.cb_Ghost, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.cb_Space, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.cb_TagsAdded, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cb_TagsDeleted, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.cmb_Space, 1, 4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// cb_Order
			// 
			resources.ApplyResources(this.cb_Order, "cb_Order");
			this.cb_Order.Checked = true;
			this.cb_Order.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_Order.Name = "cb_Order";
			this.cb_Order.UseVisualStyleBackColor = true;
			this.cb_Order.CheckedChanged += new System.EventHandler(this.cb_Order_CheckedChanged);
			// 
			// cmb_Deleted
			// 
			this.cmb_Deleted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Deleted.FormattingEnabled = true;
			resources.ApplyResources(this.cmb_Deleted, "cmb_Deleted");
			this.cmb_Deleted.Name = "cmb_Deleted";
			// 
			// cmb_Added
			// 
			this.cmb_Added.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Added.FormattingEnabled = true;
			resources.ApplyResources(this.cmb_Added, "cmb_Added");
			this.cmb_Added.Name = "cmb_Added";
			// 
			// cmb_Order
			// 
			this.cmb_Order.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Order.FormattingEnabled = true;
			resources.ApplyResources(this.cmb_Order, "cmb_Order");
			this.cmb_Order.Name = "cmb_Order";
			// 
			// cmb_Ghost
			// 
			this.cmb_Ghost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Ghost.FormattingEnabled = true;
			resources.ApplyResources(this.cmb_Ghost, "cmb_Ghost");
			this.cmb_Ghost.Name = "cmb_Ghost";
			// 
			// cb_Ghost
			// 
			resources.ApplyResources(this.cb_Ghost, "cb_Ghost");
			this.cb_Ghost.Checked = true;
			this.cb_Ghost.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_Ghost.Name = "cb_Ghost";
			this.cb_Ghost.UseVisualStyleBackColor = true;
			this.cb_Ghost.CheckedChanged += new System.EventHandler(this.cb_Ghost_CheckedChanged);
			// 
			// cb_Space
			// 
			resources.ApplyResources(this.cb_Space, "cb_Space");
			this.cb_Space.Checked = true;
			this.cb_Space.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_Space.Name = "cb_Space";
			this.cb_Space.UseVisualStyleBackColor = true;
			this.cb_Space.CheckedChanged += new System.EventHandler(this.cb_Space_CheckedChanged);
			// 
			// cb_TagsAdded
			// 
			resources.ApplyResources(this.cb_TagsAdded, "cb_TagsAdded");
			this.cb_TagsAdded.Checked = true;
			this.cb_TagsAdded.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_TagsAdded.Name = "cb_TagsAdded";
			this.cb_TagsAdded.UseVisualStyleBackColor = true;
			this.cb_TagsAdded.CheckedChanged += new System.EventHandler(this.cb_TagsAdded_CheckedChanged);
			// 
			// cb_TagsDeleted
			// 
			resources.ApplyResources(this.cb_TagsDeleted, "cb_TagsDeleted");
			this.cb_TagsDeleted.Checked = true;
			this.cb_TagsDeleted.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_TagsDeleted.Name = "cb_TagsDeleted";
			this.cb_TagsDeleted.UseVisualStyleBackColor = true;
			this.cb_TagsDeleted.CheckedChanged += new System.EventHandler(this.cb_TagsDeleted_CheckedChanged);
			// 
			// cmb_Space
			// 
			this.cmb_Space.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Space.FormattingEnabled = true;
			resources.ApplyResources(this.cmb_Space, "cmb_Space");
			this.cmb_Space.Name = "cmb_Space";
			// 
			// cb_IgnoreHardspaceDiff
			// 
			resources.ApplyResources(this.cb_IgnoreHardspaceDiff, "cb_IgnoreHardspaceDiff");
			this.cb_IgnoreHardspaceDiff.Name = "cb_IgnoreHardspaceDiff";
			this.toolTip1.SetToolTip(this.cb_IgnoreHardspaceDiff, resources.GetString("cb_IgnoreHardspaceDiff.ToolTip"));
			this.cb_IgnoreHardspaceDiff.UseVisualStyleBackColor = true;
			// 
			// cb_IgnoreLockedContent
			// 
			resources.ApplyResources(this.cb_IgnoreLockedContent, "cb_IgnoreLockedContent");
			this.cb_IgnoreLockedContent.Checked = true;
			this.cb_IgnoreLockedContent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_IgnoreLockedContent.Name = "cb_IgnoreLockedContent";
			this.toolTip1.SetToolTip(this.cb_IgnoreLockedContent, resources.GetString("cb_IgnoreLockedContent.ToolTip"));
			this.cb_IgnoreLockedContent.UseVisualStyleBackColor = true;
			// 
			// cb_IgnoreFormatting
			// 
			resources.ApplyResources(this.cb_IgnoreFormatting, "cb_IgnoreFormatting");
			this.cb_IgnoreFormatting.Checked = true;
			this.cb_IgnoreFormatting.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_IgnoreFormatting.Name = "cb_IgnoreFormatting";
			this.toolTip1.SetToolTip(this.cb_IgnoreFormatting, resources.GetString("cb_IgnoreFormatting.ToolTip"));
			this.cb_IgnoreFormatting.UseVisualStyleBackColor = true;
			// 
			// Settings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "Settings";
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cb_Enable;
		private System.Windows.Forms.ComboBox cmb_Order;
		private System.Windows.Forms.ComboBox cmb_Space;
		private System.Windows.Forms.ComboBox cmb_Deleted;
		private System.Windows.Forms.ComboBox cmb_Added;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ComboBox cmb_Ghost;
		private System.Windows.Forms.CheckBox cb_IgnoreFormatting;
		private System.Windows.Forms.CheckBox cb_TagsAdded;
		private System.Windows.Forms.CheckBox cb_TagsDeleted;
		private System.Windows.Forms.CheckBox cb_Order;
		private System.Windows.Forms.CheckBox cb_Ghost;
		private System.Windows.Forms.CheckBox cb_Space;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox cb_IgnoreLockedContent;
		private System.Windows.Forms.CheckBox cb_IgnoreHardspaceDiff;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	}
}
