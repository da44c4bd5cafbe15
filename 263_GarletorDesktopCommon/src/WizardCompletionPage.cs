/*
 * Final wizard page with a title, completion message, action list, extra message and picture;
 * their layout and starting text come from the class's resources. Each text property and Image
 * read and write the matching designer-created control directly. When the page is shown, it
 * rebuilds the read-only action box from the wizard's ActionDescriptions, one entry per line,
 * replacing any ActionsText set earlier. CanFinish always returns true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text;

namespace Garletor.Desktop.Common
{
	public class WizardCompletionPage : WizardPage 
	{
		private System.Windows.Forms.Label _titleLabel;
		private System.Windows.Forms.Label _completionMessageLabel;
		private System.Windows.Forms.Label _actionsTitleLabel;
		private System.Windows.Forms.TextBox _actionsTextBox;
		private System.Windows.Forms.Label _additionalMessageLabel;
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Chains to the parameterless constructor, so the controls already exist when Wizard is
		/// assigned.
		/// </summary>
		public WizardCompletionPage(Wizard wizard) : this() 
		{
			Wizard = wizard;
		}

		public WizardCompletionPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardCompletionPage));
            this._titleLabel = new System.Windows.Forms.Label();
            this._completionMessageLabel = new System.Windows.Forms.Label();
            this._actionsTitleLabel = new System.Windows.Forms.Label();
            this._actionsTextBox = new System.Windows.Forms.TextBox();
            this._additionalMessageLabel = new System.Windows.Forms.Label();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // _titleLabel
            // 
            this._titleLabel.AccessibleDescription = resources.GetString("_titleLabel.AccessibleDescription");
            this._titleLabel.AccessibleName = resources.GetString("_titleLabel.AccessibleName");
            this._titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_titleLabel.Anchor")));
            this._titleLabel.AutoSize = ((bool)(resources.GetObject("_titleLabel.AutoSize")));
            this._titleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_titleLabel.Dock")));
            this._titleLabel.Enabled = ((bool)(resources.GetObject("_titleLabel.Enabled")));
            this._titleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_titleLabel.Font")));
            this._titleLabel.Image = ((System.Drawing.Image)(resources.GetObject("_titleLabel.Image")));
            this._titleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_titleLabel.ImageAlign")));
            this._titleLabel.ImageIndex = ((int)(resources.GetObject("_titleLabel.ImageIndex")));
            this._titleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_titleLabel.ImeMode")));
            this._titleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_titleLabel.Location")));
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_titleLabel.RightToLeft")));
            this._titleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_titleLabel.Size")));
            this._titleLabel.TabIndex = ((int)(resources.GetObject("_titleLabel.TabIndex")));
            this._titleLabel.Text = resources.GetString("_titleLabel.Text");
            this._titleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_titleLabel.TextAlign")));
            this._titleLabel.Visible = ((bool)(resources.GetObject("_titleLabel.Visible")));
            // 
            // _completionMessageLabel
            // 
            this._completionMessageLabel.AccessibleDescription = resources.GetString("_completionMessageLabel.AccessibleDescription");
            this._completionMessageLabel.AccessibleName = resources.GetString("_completionMessageLabel.AccessibleName");
            this._completionMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_completionMessageLabel.Anchor")));
            this._completionMessageLabel.AutoSize = ((bool)(resources.GetObject("_completionMessageLabel.AutoSize")));
            this._completionMessageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_completionMessageLabel.Dock")));
            this._completionMessageLabel.Enabled = ((bool)(resources.GetObject("_completionMessageLabel.Enabled")));
            this._completionMessageLabel.Font = ((System.Drawing.Font)(resources.GetObject("_completionMessageLabel.Font")));
            this._completionMessageLabel.Image = ((System.Drawing.Image)(resources.GetObject("_completionMessageLabel.Image")));
            this._completionMessageLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_completionMessageLabel.ImageAlign")));
            this._completionMessageLabel.ImageIndex = ((int)(resources.GetObject("_completionMessageLabel.ImageIndex")));
            this._completionMessageLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_completionMessageLabel.ImeMode")));
            this._completionMessageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_completionMessageLabel.Location")));
            this._completionMessageLabel.Name = "_completionMessageLabel";
            this._completionMessageLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_completionMessageLabel.RightToLeft")));
            this._completionMessageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_completionMessageLabel.Size")));
            this._completionMessageLabel.TabIndex = ((int)(resources.GetObject("_completionMessageLabel.TabIndex")));
            this._completionMessageLabel.Text = resources.GetString("_completionMessageLabel.Text");
            this._completionMessageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_completionMessageLabel.TextAlign")));
            this._completionMessageLabel.Visible = ((bool)(resources.GetObject("_completionMessageLabel.Visible")));
            // 
            // _actionsTitleLabel
            // 
            this._actionsTitleLabel.AccessibleDescription = resources.GetString("_actionsTitleLabel.AccessibleDescription");
            this._actionsTitleLabel.AccessibleName = resources.GetString("_actionsTitleLabel.AccessibleName");
            this._actionsTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_actionsTitleLabel.Anchor")));
            this._actionsTitleLabel.AutoSize = ((bool)(resources.GetObject("_actionsTitleLabel.AutoSize")));
            this._actionsTitleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_actionsTitleLabel.Dock")));
            this._actionsTitleLabel.Enabled = ((bool)(resources.GetObject("_actionsTitleLabel.Enabled")));
            this._actionsTitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_actionsTitleLabel.Font")));
            this._actionsTitleLabel.Image = ((System.Drawing.Image)(resources.GetObject("_actionsTitleLabel.Image")));
            this._actionsTitleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_actionsTitleLabel.ImageAlign")));
            this._actionsTitleLabel.ImageIndex = ((int)(resources.GetObject("_actionsTitleLabel.ImageIndex")));
            this._actionsTitleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_actionsTitleLabel.ImeMode")));
            this._actionsTitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_actionsTitleLabel.Location")));
            this._actionsTitleLabel.Name = "_actionsTitleLabel";
            this._actionsTitleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_actionsTitleLabel.RightToLeft")));
            this._actionsTitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_actionsTitleLabel.Size")));
            this._actionsTitleLabel.TabIndex = ((int)(resources.GetObject("_actionsTitleLabel.TabIndex")));
            this._actionsTitleLabel.Text = resources.GetString("_actionsTitleLabel.Text");
            this._actionsTitleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_actionsTitleLabel.TextAlign")));
            this._actionsTitleLabel.Visible = ((bool)(resources.GetObject("_actionsTitleLabel.Visible")));
            // 
            // _actionsTextBox
            // 
            this._actionsTextBox.AccessibleDescription = resources.GetString("_actionsTextBox.AccessibleDescription");
            this._actionsTextBox.AccessibleName = resources.GetString("_actionsTextBox.AccessibleName");
            this._actionsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_actionsTextBox.Anchor")));
            this._actionsTextBox.AutoSize = ((bool)(resources.GetObject("_actionsTextBox.AutoSize")));
            this._actionsTextBox.BackColor = System.Drawing.Color.White;
            this._actionsTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_actionsTextBox.BackgroundImage")));
            this._actionsTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_actionsTextBox.Dock")));
            this._actionsTextBox.Enabled = ((bool)(resources.GetObject("_actionsTextBox.Enabled")));
            this._actionsTextBox.Font = ((System.Drawing.Font)(resources.GetObject("_actionsTextBox.Font")));
            this._actionsTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_actionsTextBox.ImeMode")));
            this._actionsTextBox.Location = ((System.Drawing.Point)(resources.GetObject("_actionsTextBox.Location")));
            this._actionsTextBox.MaxLength = ((int)(resources.GetObject("_actionsTextBox.MaxLength")));
            this._actionsTextBox.Multiline = ((bool)(resources.GetObject("_actionsTextBox.Multiline")));
            this._actionsTextBox.Name = "_actionsTextBox";
            this._actionsTextBox.PasswordChar = ((char)(resources.GetObject("_actionsTextBox.PasswordChar")));
            this._actionsTextBox.ReadOnly = true;
            this._actionsTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_actionsTextBox.RightToLeft")));
            this._actionsTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("_actionsTextBox.ScrollBars")));
            this._actionsTextBox.Size = ((System.Drawing.Size)(resources.GetObject("_actionsTextBox.Size")));
            this._actionsTextBox.TabIndex = ((int)(resources.GetObject("_actionsTextBox.TabIndex")));
            this._actionsTextBox.Text = resources.GetString("_actionsTextBox.Text");
            this._actionsTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_actionsTextBox.TextAlign")));
            this._actionsTextBox.Visible = ((bool)(resources.GetObject("_actionsTextBox.Visible")));
            this._actionsTextBox.WordWrap = ((bool)(resources.GetObject("_actionsTextBox.WordWrap")));
            // 
            // _additionalMessageLabel
            // 
            this._additionalMessageLabel.AccessibleDescription = resources.GetString("_additionalMessageLabel.AccessibleDescription");
            this._additionalMessageLabel.AccessibleName = resources.GetString("_additionalMessageLabel.AccessibleName");
            this._additionalMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_additionalMessageLabel.Anchor")));
            this._additionalMessageLabel.AutoSize = ((bool)(resources.GetObject("_additionalMessageLabel.AutoSize")));
            this._additionalMessageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_additionalMessageLabel.Dock")));
            this._additionalMessageLabel.Enabled = ((bool)(resources.GetObject("_additionalMessageLabel.Enabled")));
            this._additionalMessageLabel.Font = ((System.Drawing.Font)(resources.GetObject("_additionalMessageLabel.Font")));
            this._additionalMessageLabel.Image = ((System.Drawing.Image)(resources.GetObject("_additionalMessageLabel.Image")));
            this._additionalMessageLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_additionalMessageLabel.ImageAlign")));
            this._additionalMessageLabel.ImageIndex = ((int)(resources.GetObject("_additionalMessageLabel.ImageIndex")));
            this._additionalMessageLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_additionalMessageLabel.ImeMode")));
            this._additionalMessageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_additionalMessageLabel.Location")));
            this._additionalMessageLabel.Name = "_additionalMessageLabel";
            this._additionalMessageLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_additionalMessageLabel.RightToLeft")));
            this._additionalMessageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_additionalMessageLabel.Size")));
            this._additionalMessageLabel.TabIndex = ((int)(resources.GetObject("_additionalMessageLabel.TabIndex")));
            this._additionalMessageLabel.Text = resources.GetString("_additionalMessageLabel.Text");
            this._additionalMessageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_additionalMessageLabel.TextAlign")));
            this._additionalMessageLabel.Visible = ((bool)(resources.GetObject("_additionalMessageLabel.Visible")));
            // 
            // _pictureBox
            // 
            this._pictureBox.AccessibleDescription = resources.GetString("_pictureBox.AccessibleDescription");
            this._pictureBox.AccessibleName = resources.GetString("_pictureBox.AccessibleName");
            this._pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_pictureBox.Anchor")));
            this._pictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_pictureBox.BackgroundImage")));
            this._pictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_pictureBox.Dock")));
            this._pictureBox.Enabled = ((bool)(resources.GetObject("_pictureBox.Enabled")));
            this._pictureBox.Font = ((System.Drawing.Font)(resources.GetObject("_pictureBox.Font")));
            this._pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_pictureBox.Image")));
            this._pictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_pictureBox.ImeMode")));
            this._pictureBox.Location = ((System.Drawing.Point)(resources.GetObject("_pictureBox.Location")));
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_pictureBox.RightToLeft")));
            this._pictureBox.Size = ((System.Drawing.Size)(resources.GetObject("_pictureBox.Size")));
            this._pictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("_pictureBox.SizeMode")));
            this._pictureBox.TabIndex = ((int)(resources.GetObject("_pictureBox.TabIndex")));
            this._pictureBox.TabStop = false;
            this._pictureBox.Text = resources.GetString("_pictureBox.Text");
            this._pictureBox.Visible = ((bool)(resources.GetObject("_pictureBox.Visible")));
            // 
            // WizardCompletionPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._additionalMessageLabel);
            this.Controls.Add(this._actionsTextBox);
            this.Controls.Add(this._actionsTitleLabel);
            this.Controls.Add(this._completionMessageLabel);
            this.Controls.Add(this._titleLabel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardCompletionPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

		}
		#endregion
		
		public string Title
		{
			get { return _titleLabel.Text; }
			set { _titleLabel.Text = value; }
		}

		public string CompletionMessage
		{
			get { return _completionMessageLabel.Text; }
			set { _completionMessageLabel.Text = value; }
		}

		public string ActionsTitle
		{
			get { return _actionsTitleLabel.Text; }
			set { _actionsTitleLabel.Text = value; }
		}

		public string ActionsText
		{
			get { return _actionsTextBox.Text; }
			set { _actionsTextBox.Text = value; }
		}

		public string AdditionalMessage
		{
			get { return _additionalMessageLabel.Text; }
			set { _additionalMessageLabel.Text = value; }
		}

		public override bool CanFinish()
		{
			return true;
		}

		/// <summary>
		/// Wizard must be set before this runs. Null and empty entries are skipped, and each kept
		/// entry ends with CRLF, so {"Copy files", "", "Register"} gives "Copy
		/// files\r\nRegister\r\n". A non-string element makes the foreach cast throw
		/// InvalidCastException.
		/// </summary>
		public override void OnShow()
		{
			// get the action descriptions from the wizard. Every description is on its own 
			// line.
			ArrayList descriptions = Wizard.ActionDescriptions;
			StringBuilder buf = new StringBuilder();
			foreach (string s in descriptions)
			{
				if ((s != null) && (!s.Equals("")))
				{
					buf.Append(s);
					buf.Append("\r\n");
				}
			}
			ActionsText = buf.ToString();
		}

		public Image Image
		{
			get { return _pictureBox.Image; }
			set { _pictureBox.Image = value; }
		}
	}
}
