/*
 * Collects a username and password, with an optional save-password checkbox, in a table layout
 * loaded from resources. When a password counts as saved, OnLoad fills the password box with the
 * fixed PASSWORD text instead of a real password. HasPasswordChanged then tells callers whether
 * the box still holds that text or was marked empty. The first time the username box gets focus
 * with a name present, focus moves to the password box.
 */
#region
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
#endregion

namespace Garletor.Desktop.Common
{
	public class UsernamePasswordControl : UserControl
	{
		#region Constants

		/// <summary>
		/// OnLoad writes this text into the password box; HasPasswordChanged treats the password as
		/// unchanged only while the box holds exactly this text.
		/// </summary>
		private const string PASSWORD = "aldjf!@#$@!%^";

		#endregion
		#region Private Fields

        /// <summary>
        /// Once set, by SetPasswordEmpty or by OnLoad, it is never cleared, so HasPasswordChanged
        /// then always returns true.
        /// </summary>
        private bool _isPasswordEmpty;
        private Label _usernameLabel;
        private TextBox _usernameTextBox;
        private Label _passwordLabel;
        private TextBox _passwordTextBox;
        private CheckBox _savePasswordCheckBox ;
        private TableLayoutPanel _tableLayoutPanel;
        private Container components;
		/// <summary>
		/// True until the username box first gets focus, so the focus redirect happens only once.
		/// </summary>
		private bool _init = true;

		#endregion
		#region Constructor

        public UsernamePasswordControl()
		{
			InitializeComponent();

			_passwordTextBox.PasswordChar = Util.GetPasswordChar();
		}

		#endregion
		#region Disposer

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UsernamePasswordControl));
            this._usernameLabel = new System.Windows.Forms.Label();
            this._usernameTextBox = new System.Windows.Forms.TextBox();
            this._passwordLabel = new System.Windows.Forms.Label();
            this._passwordTextBox = new System.Windows.Forms.TextBox();
            this._savePasswordCheckBox = new System.Windows.Forms.CheckBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _usernameLabel
            // 
            resources.ApplyResources(this._usernameLabel, "_usernameLabel");
            this._usernameLabel.Name = "_usernameLabel";
            // 
            // _usernameTextBox
            // 
            resources.ApplyResources(this._usernameTextBox, "_usernameTextBox");
            this._usernameTextBox.Name = "_usernameTextBox";
            this._usernameTextBox.GotFocus += new System.EventHandler(this._usernameTextBox_GotFocus);
            // 
            // _passwordLabel
            // 
            resources.ApplyResources(this._passwordLabel, "_passwordLabel");
            this._passwordLabel.Name = "_passwordLabel";
            // 
            // _passwordTextBox
            // 
            resources.ApplyResources(this._passwordTextBox, "_passwordTextBox");
            this._passwordTextBox.Name = "_passwordTextBox";
            this._passwordTextBox.UseSystemPasswordChar = true;
            // 
            // _savePasswordCheckBox
            // 
            resources.ApplyResources(this._savePasswordCheckBox, "_savePasswordCheckBox");
            this._savePasswordCheckBox.Name = "_savePasswordCheckBox";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._usernameLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._savePasswordCheckBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._usernameTextBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._passwordTextBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._passwordLabel, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // UsernamePasswordControl
            // 
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "UsernamePasswordControl";
            resources.ApplyResources(this, "$this");
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#region Public Properties

		public string Username
		{
			get
			{
				return _usernameTextBox.Text;
			}
			set
			{
				_usernameTextBox.Text = value;
			}
		}

		public string Password
		{
			get
			{
				return PasswordImpl;
			}
		}

		private string PasswordImpl
		{
			get
			{
				return _passwordTextBox.Text;
			}
			set
			{
				_passwordTextBox.Text = value;
			}
		}

		public bool SavePassword
		{
			get
			{
				return _savePasswordCheckBox.Checked;
			}
			set
			{
				_savePasswordCheckBox.Checked = value;
			}
		}

		public bool HasPasswordChanged
		{
			get
			{
				// Example: after OnLoad filled in PASSWORD, any edit by the user makes this true;
				// leaving the box untouched gives false unless the password was marked empty.
				return _isPasswordEmpty || Password != PASSWORD;
			}
		}

		[DesignOnly( true ), DefaultValue( 64 ),
		Description( "Specifies the maximum password length." ),
		Category( "Behavior" )]
		public int MaxPasswordLength
		{
			get
			{
				return _passwordTextBox.MaxLength;
			}
			set
			{
				_passwordTextBox.MaxLength = value;				
			}
		}

		[DefaultValue( true ),
		Description( "Specifies if the show password checkbox is shown." ),
		Category( "Appearance" )]
		public bool ShowSavePassword
		{
			get
			{
				return _savePasswordCheckBox.Visible;
			}
			set
			{
				_savePasswordCheckBox.Visible = value;
			}
		}

		/// <summary>
		/// Write-only: assigning any value, even false, marks the password as empty; it must be set
		/// before OnLoad for the box to stay blank.
		/// </summary>
		public bool SetPasswordEmpty
		{
			set
			{
				_isPasswordEmpty = true;
			}
		}

		#endregion
		#region Private Methods

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			
			// The box is left blank when it was marked empty, when no username is set, or when the
			// checkbox is visible but unchecked; otherwise it gets the fixed text in place of a
			// real password.
			if ( _isPasswordEmpty || Username == string.Empty || ( ShowSavePassword && SavePassword == false ) )
			{
				_isPasswordEmpty = true;
				PasswordImpl = string.Empty;
			}
			else
			{
				PasswordImpl = PASSWORD;
			}
		}

		#endregion

        #region GotFocus for the Username field

        private void _usernameTextBox_GotFocus(object sender, EventArgs e)
        {
            // only do this when the control is first shown
            if ( _init )
            {
                // if we have a username but no password, set the focus to the password
                if ( Username != "" )
                {
                	// interleave these calls, as we need to make sure the focus is set and immediately select the text
                	// otherwise we'll overwrite it with something else
					_passwordTextBox.Focus();
					_passwordTextBox.Select();
                }
                // Cleared even when there is no username, so later focus changes never redirect.
                _init = false;
            }
        }       
        #endregion
	}
}
