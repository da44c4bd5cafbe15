namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	partial class UserProfilesControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( UserProfilesControl ) );
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._label = new System.Windows.Forms.Label();
			this._userProfilesComboBox = new System.Windows.Forms.ComboBox();
			this._descriptionLabel = new System.Windows.Forms.Label();
			this._browseButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources( this._tableLayoutPanel, "_tableLayoutPanel" );
			this._tableLayoutPanel.Controls.Add( this._label, 0, 0 );
			this._tableLayoutPanel.Controls.Add( this._userProfilesComboBox, 1, 0 );
			this._tableLayoutPanel.Controls.Add( this._descriptionLabel, 0, 2 );
			this._tableLayoutPanel.Controls.Add( this._browseButton, 2, 0 );
			this._tableLayoutPanel.Controls.Add( this.label1, 0, 1 );
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _label
			// 
			resources.ApplyResources( this._label, "_label" );
			this._label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this._label.Name = "_label";
			// 
			// _userProfilesComboBox
			// 
			resources.ApplyResources( this._userProfilesComboBox, "_userProfilesComboBox" );
			this._userProfilesComboBox.DropDownHeight = 75;
			this._userProfilesComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(30)))), ((int)(((byte)(45)))));
			this._userProfilesComboBox.FormattingEnabled = true;
			this._userProfilesComboBox.Name = "_userProfilesComboBox";
			this._userProfilesComboBox.SelectedIndexChanged += new System.EventHandler( this._userProfilesComboBox_SelectedIndexChanged );
			// 
			// _descriptionLabel
			// 
			resources.ApplyResources( this._descriptionLabel, "_descriptionLabel" );
			this._descriptionLabel.BackColor = System.Drawing.SystemColors.Window;
			this._descriptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tableLayoutPanel.SetColumnSpan( this._descriptionLabel, 3 );
			this._descriptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(30)))), ((int)(((byte)(45)))));
			this._descriptionLabel.Name = "_descriptionLabel";
			// 
			// _browseButton
			// 
			resources.ApplyResources( this._browseButton, "_browseButton" );
			this._browseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(231)))), ((int)(((byte)(235)))));
			this._browseButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(100)))), ((int)(((byte)(99)))));
			this._browseButton.Name = "_browseButton";
			this._browseButton.UseVisualStyleBackColor = false;
			this._browseButton.Click += new System.EventHandler( this._browseButton_Click );
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this._tableLayoutPanel.SetColumnSpan( this.label1, 3 );
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.label1.Name = "label1";
			// 
			// UserProfilesControl
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this._tableLayoutPanel );
			this.Name = "UserProfilesControl";
			this._tableLayoutPanel.ResumeLayout( false );
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout( false );
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Label _label;
		private System.Windows.Forms.ComboBox _userProfilesComboBox;
		private System.Windows.Forms.Button _browseButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label _descriptionLabel;
	}
}
