namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	partial class ViewPartErrorControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Label _messageLabel;
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.LinkLabel _errorLinkLabel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPartErrorControl));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._messageLabel = new System.Windows.Forms.Label();
			this._errorLinkLabel = new System.Windows.Forms.LinkLabel();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._messageLabel, 2, 1);
			this._tableLayoutPanel.Controls.Add(this._errorLinkLabel, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._pictureBox, 1, 1);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _messageLabel
			// 
			resources.ApplyResources(this._messageLabel, "_messageLabel");
			this._messageLabel.Name = "_messageLabel";
			// 
			// _errorLinkLabel
			// 
			resources.ApplyResources(this._errorLinkLabel, "_errorLinkLabel");
			this._errorLinkLabel.Name = "_errorLinkLabel";
			this._errorLinkLabel.TabStop = true;
			this._errorLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._errorLinkLabel_LinkClicked);
			// 
			// _pictureBox
			// 
			resources.ApplyResources(this._pictureBox, "_pictureBox");
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.TabStop = false;
			// 
			// ViewPartErrorControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "ViewPartErrorControl";
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
