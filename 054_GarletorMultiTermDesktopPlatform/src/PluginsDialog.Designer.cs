namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	partial class PluginsDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginsDialog));
			this._buttonPanel = new Garletor.MultiTerm.Desktop.Common.ButtonPanel();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._label = new System.Windows.Forms.Label();
			this._tree = new Infragistics.Win.UltraWinTree.UltraTree();
			this._showSystemPluginsCheckBox = new System.Windows.Forms.CheckBox();
			this._tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._tree)).BeginInit();
			this.SuspendLayout();
			// 
			// _buttonPanel
			// 
			this._buttonPanel.ButtonHeight = 23;
			this._buttonPanel.ButtonMargin = 8;
			this._buttonPanel.ButtonRightMargin = 8;
			this._buttonPanel.ButtonTopMargin = 8;
			this._buttonPanel.ButtonWidth = 75;
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.ButtonClicked += new Garletor.MultiTerm.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._label, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._tree, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._showSystemPluginsCheckBox, 0, 2);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _pictureBox
			// 
			resources.ApplyResources(this._pictureBox, "_pictureBox");
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.TabStop = false;
			// 
			// _label
			// 
			resources.ApplyResources(this._label, "_label");
			this._label.Name = "_label";
			// 
			// _tree
			// 
			resources.ApplyResources(this._tree, "_tree");
			this._tableLayoutPanel.SetColumnSpan(this._tree, 2);
			this._tree.Name = "_tree";
			this._tree.ShowRootLines = false;
			// 
			// _showSystemPluginsCheckBox
			// 
			resources.ApplyResources(this._showSystemPluginsCheckBox, "_showSystemPluginsCheckBox");
			this._tableLayoutPanel.SetColumnSpan(this._showSystemPluginsCheckBox, 2);
			this._showSystemPluginsCheckBox.Name = "_showSystemPluginsCheckBox";
			this._showSystemPluginsCheckBox.UseVisualStyleBackColor = true;
			this._showSystemPluginsCheckBox.CheckedChanged += new System.EventHandler(this._showSystemPluginsCheckBox_CheckedChanged);
			// 
			// PluginsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Controls.Add(this._buttonPanel);
			this.Name = "PluginsDialog";
			this.ShowIcon = false;
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._tree)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private Garletor.MultiTerm.Desktop.Common.ButtonPanel _buttonPanel;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.Label _label;
		private Infragistics.Win.UltraWinTree.UltraTree _tree;
		private System.Windows.Forms.CheckBox _showSystemPluginsCheckBox;
	}
}
