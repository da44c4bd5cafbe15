namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	partial class SelectTranslationMemoryControl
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTranslationMemoryControl));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._addDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this._addFilebasedTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._addServerbasedTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._createDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this._createFilebasedTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._createServerbasedTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._editToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this._deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
			this._tmTextBox = new System.Windows.Forms.TextBox();
			this._tableLayoutPanel.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._tmTextBox, 0, 1);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this._addDropDownButton,
				this._createDropDownButton,
				this.toolStripSeparator1,
				this._editToolStripButton,
				this.toolStripSeparator2,
				this._deleteToolStripButton});
			resources.ApplyResources(this._toolStrip, "_toolStrip");
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this._toolStrip.TabStop = true;
			// 
			// _addDropDownButton
			// 
			this._addDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this._addFilebasedTMToolStripMenuItem,
				this._addServerbasedTMToolStripMenuItem});
			this._addDropDownButton.Image = ImageResources.translationprovider_add;
			resources.ApplyResources(this._addDropDownButton, "_addDropDownButton");
			this._addDropDownButton.Name = "_addDropDownButton";
			// 
			// _addFilebasedTMToolStripMenuItem
			// 
			this._addFilebasedTMToolStripMenuItem.Name = "_addFilebasedTMToolStripMenuItem";
			resources.ApplyResources(this._addFilebasedTMToolStripMenuItem, "_addFilebasedTMToolStripMenuItem");
			this._addFilebasedTMToolStripMenuItem.Click += new System.EventHandler(this._addFilebasedTMToolStripMenuItem_Click);
			// 
			// _addServerbasedTMToolStripMenuItem
			// 
			this._addServerbasedTMToolStripMenuItem.Name = "_addServerbasedTMToolStripMenuItem";
			resources.ApplyResources(this._addServerbasedTMToolStripMenuItem, "_addServerbasedTMToolStripMenuItem");
			this._addServerbasedTMToolStripMenuItem.Click += new System.EventHandler(this._addServerbasedTMToolStripMenuItem_Click);
			// 
			// _createDropDownButton
			// 
			this._createDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this._createFilebasedTMToolStripMenuItem,
				this._createServerbasedTMToolStripMenuItem});
			this._createDropDownButton.Image = ImageResources.translationprovider_add_new;
			resources.ApplyResources(this._createDropDownButton, "_createDropDownButton");
			this._createDropDownButton.Name = "_createDropDownButton";
			// 
			// _createFilebasedTMToolStripMenuItem
			// 
			this._createFilebasedTMToolStripMenuItem.Name = "_createFilebasedTMToolStripMenuItem";
			resources.ApplyResources(this._createFilebasedTMToolStripMenuItem, "_createFilebasedTMToolStripMenuItem");
			this._createFilebasedTMToolStripMenuItem.Click += new System.EventHandler(this._newFilebasedTranslationMemoryToolStripMenuItem_Click);
			// 
			// _createServerbasedTMToolStripMenuItem
			// 
			this._createServerbasedTMToolStripMenuItem.Name = "_createServerbasedTMToolStripMenuItem";
			resources.ApplyResources(this._createServerbasedTMToolStripMenuItem, "_createServerbasedTMToolStripMenuItem");
			this._createServerbasedTMToolStripMenuItem.Click += new System.EventHandler(this._newServerBasedTMToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// _editToolStripButton
			// 
			this._editToolStripButton.Image = ImageResources.translationprovider_edit;
			resources.ApplyResources(this._editToolStripButton, "_editToolStripButton");
			this._editToolStripButton.Name = "_editToolStripButton";
			this._editToolStripButton.Click += new System.EventHandler(this._editButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// _deleteToolStripButton
			// 
			this._deleteToolStripButton.Image = ImageResources.translationprovider_remove;
			resources.ApplyResources(this._deleteToolStripButton, "_deleteToolStripButton");
			this._deleteToolStripButton.Name = "_deleteToolStripButton";
			this._deleteToolStripButton.Click += new System.EventHandler(this._removeButton_Click);
			// 
			// _tmTextBox
			// 
			resources.ApplyResources(this._tmTextBox, "_tmTextBox");
			this._tmTextBox.Name = "_tmTextBox";
			this._tmTextBox.ReadOnly = true;
			this._tmTextBox.TabStop = false;
			// 
			// SelectTranslationMemoryControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "SelectTranslationMemoryControl";
			this.Load += new System.EventHandler(this.SelectTranslationMemoryControl_Load);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.ToolStrip _toolStrip;
		private System.Windows.Forms.ToolStripDropDownButton _addDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem _addFilebasedTMToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem _addServerbasedTMToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton _createDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem _createFilebasedTMToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem _createServerbasedTMToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton _editToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton _deleteToolStripButton;
		private System.Windows.Forms.TextBox _tmTextBox;
	}
}
