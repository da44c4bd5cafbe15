/*
 * Lets the user pick a user settings profile from a combo box or import one from a file. The host
 * fills UserProfiles, may set UserProfile, and calls UpdateCurrentUserProfile to push the combo
 * box contents and selection to the user settings service. Browse builds a profile from the chosen
 * file and, after the user confirms, replaces a same-named custom profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	public partial class UserProfilesControl : UserControl
	{
		public UserProfilesControl()
		{
			InitializeComponent();
		}

		[DefaultValue( null )]
		public IUserProfile UserProfile
		{
			// Null when nothing is selected or the selected item is not an IUserProfile.
			get { return _userProfilesComboBox.SelectedItem as IUserProfile; }
			set { _userProfilesComboBox.SelectedItem = value; }
		}

		[DefaultValue( null )]
		[Browsable( false )]
		public List<IUserProfile> UserProfiles
		{
			get
			{
				List<IUserProfile> list = new List<IUserProfile>();
				for( int i = 0; i < _userProfilesComboBox.Items.Count; i++ )
				{
					list.Add( (IUserProfile)_userProfilesComboBox.Items[i] );
				}
				return list;
			}
			set
			{
				// Items are appended to whatever the combo box already holds; nothing is cleared
				// first.
				foreach( IUserProfile item in value )
				{
					_userProfilesComboBox.Items.Add( item );
				}
			}
		}

		public void UpdateCurrentUserProfile()
		{
			UserSettingsService.UpdateUserProfiles( UserProfiles, UserProfile );
		}

		private static UserSettingsService UserSettingsService
		{
			get { return (UserSettingsService)GlobalServices.UserSettingsService; }
		}

		private void AddUserProfile( string filePath )
		{
			var newProfile = new UserProfile( filePath, UserSettingsService.BaseSettings, true );
			// The clash is looked up by the new profile's name in the service's custom profiles;
			// declining the overwrite prompt leaves the list unchanged.
			var existing = UserSettingsService.CustomUserProfiles[newProfile.Name];
			if( existing != null )
			{
				if( GlobalServices.MessageService.AskYesNoQuestion( StudioPlatform.Studio.DefaultOwnerWindow, string.Format( CultureInfo.CurrentCulture, StringResources.UserSettingsService_ImportUserProfile_Overwrite, newProfile.Name ) ) != DialogResult.Yes )
				{
					return;
				}
				if( existing != null )
				{
					_userProfilesComboBox.Items.Remove( existing );
				}
			}
			_userProfilesComboBox.Items.Add( newProfile );
			_userProfilesComboBox.SelectedItem = newProfile;
		}

		private void _browseButton_Click( object sender, EventArgs e )
		{
			using( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.CheckFileExists = true;
				dialog.Filter = StringResources.UserSettingsFileFilter;
				dialog.Multiselect = false;
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					AddUserProfile( dialog.FileName );
				}
			}
		}

		private void _userProfilesComboBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			IUserProfile profile = _userProfilesComboBox.SelectedItem as IUserProfile;
			// A null selection leaves the previous description text in place.
			if( profile != null )
			{
				_descriptionLabel.Text = profile.Description;
			}
		}
	}
}
