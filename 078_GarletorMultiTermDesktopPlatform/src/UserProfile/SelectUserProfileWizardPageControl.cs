using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Platform.Implementation.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
	/// <summary>
	/// Wizard page control for selecting the user profile to use.
	/// </summary>
	internal class SelectUserProfileWizardPageControl : UserControl, Wizard.Interfaces.IWizardControl
	{
		private System.ComponentModel.IContainer components;
		private Garletor.MultiTerm.Desktop.Platform.Implementation.Settings.UserProfilesControl _userProfilesControl;

		public SelectUserProfileWizardPageControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Pass-through to the inner UserProfilesControl; this control keeps no state of its own.
		/// </summary>
		public IUserProfile UserProfile
		{
			get { return _userProfilesControl.UserProfile; }
			set { _userProfilesControl.UserProfile = value; }
		}

		/// <summary>
		/// Returns whatever list UserProfilesControl holds. SelectUserProfileWizardPage assigns it
		/// back to the wizard data on finish.
		/// </summary>
		public System.Collections.Generic.List<IUserProfile> UserProfiles
		{
			get { return _userProfilesControl.UserProfiles; }
			set { _userProfilesControl.UserProfiles = value; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectUserProfileWizardPageControl));
			this._userProfilesControl = new Garletor.MultiTerm.Desktop.Platform.Implementation.Settings.UserProfilesControl();
			this.SuspendLayout();
			// 
			// _userProfilesControl
			// 
			resources.ApplyResources(this._userProfilesControl, "_userProfilesControl");
			this._userProfilesControl.Name = "_userProfilesControl";
			// 
			// SelectUserProfileWizardPageControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._userProfilesControl);
			this.Name = "SelectUserProfileWizardPageControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
