using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
	public partial class ConnectionSettingsPageControl : UserControl 
	{
		#region fields
		
		private ITermbaseConnector _Connector = null;
		private ConnectionSettings _Settings = new ConnectionSettings();

		#endregion

		#region properties

		/// <summary>
		/// get / set settings of connection manager for using or changing password
		/// </summary>
		public ITermbaseConnector Connector
		{
			get { return _Connector; }
            set { _Connector = value; }
		}

		#endregion

		#region methods

		/// <summary>
		/// reset this control to the default values
		/// </summary>
		public void RestoreDefaults()
		{
			// Goes through TextChanged, so the settings object takes the account name as well.
			this.txtLocalUserName.Text = Environment.UserName;
		}

		/// <summary>
		/// sets the settings to be displayed to a new settings object and transfers the content
		/// from the new settings object to this control.
		/// </summary>
		public ConnectionSettings Settings
		{
			set
			{
				// Replace the object before setting the text. The text change handler writes into
				// _Settings, so the other order would change the old object.
				this._Settings = value;
				this.txtLocalUserName.Text = _Settings.LocalUserName;
			}
			get
			{
				return this._Settings;
			}
		}

		#endregion

		#region constructor

		/// <summary>
		/// initialize the connection settings form
		/// </summary>
		public ConnectionSettingsPageControl()
		{
			InitializeComponent();
		}

		#endregion

		//when text in userName textBox changes, refresh settings-Member
		private void txtLocalUserName_TextChanged(object sender, EventArgs e)
		{
			// Edits go straight into the object that Settings returns. No separate commit step is
			// needed.
			this._Settings.LocalUserName = this.txtLocalUserName.Text;
		}

		// change password for user
		private void btnChangeRemotePassword_Click(object sender, EventArgs e)
		{
			if (this.ChangeRemotePassword())
			{
                GlobalServices.MessageService.ShowInformation(this, 
                    ResourceLibrary.GetString("Password_Change_Succeeded_Text"));
			}
		}

        private bool ChangeRemotePassword()
        {
            // An existing remote connection is used as is. Otherwise the login may replace
            // _Connector, because it is passed by reference, and the Connector property then
            // returns the new one.
            bool validLogIn = Connector.Remote || ServerLogin.VerboseLogIn(ref _Connector);
            if (validLogIn)
            {
                ChangePasswordDialog changePasswordDialog = new ChangePasswordDialog(_Connector);

                if (changePasswordDialog.ShowDialog() == DialogResult.OK)
                {
                    return changePasswordDialog.PasswordChanged;
                }
            }
            // False after a failed login, a cancelled dialog or no change. The success message
            // appears only on true.
            return false;
        }
    }
}
