/*
 * Shows a fixed-size dialog with OK and Cancel buttons for picking one user profile from those
 * held by the global user settings service. On load it hands the hosted profiles control a copy of
 * the service's profile list and selects the first profile. After that, SelectedUserProfile and
 * UserProfiles read back from that control. The IDialog members forward to the Form so callers can
 * show the dialog modally through the interface.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Settings;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	/// <summary>
	/// Dialog that allows you to manage a list of User Profiles
	/// </summary>
	public class UserProfilesDialog : Form, IUserProfilesDialog
	{
		private System.ComponentModel.IContainer components;
		private Garletor.MultiTerm.Desktop.Common.ButtonPanel _buttonPanel;
		private UserProfilesControl _userProfilesControl;

		public UserProfilesDialog()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();
		}

        protected override void OnHelpRequested( HelpEventArgs hevent )
        {
            GlobalServices.HelpService.ShowContextHelp( HelpID_Desktop.Select_User_Profile );
            // Marking the request handled before calling base keeps base processing from passing
            // it on to a parent, so only the user profile help topic appears.
            hevent.Handled = true;
            base.OnHelpRequested( hevent );
        }
        #region IUserProfilesDialog
        public IUserProfile SelectedUserProfile
        {
            get
            {                
                return  _userProfilesControl.UserProfile;
            }
            set
            {
                // OnLoad overwrites this selection with the first profile, so a value set before
                // the dialog is shown does not survive loading.
                _userProfilesControl.UserProfile = value;
            }
        }
        public ICollection<IUserProfile> UserProfiles
        {
            get
            {
                return _userProfilesControl.UserProfiles;
            }
        }
        #endregion

        protected override void  OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Although this looks pointless, it all dynamically updates regardless
            // either at the fromUI or fromUserInterface level
            _userProfilesControl.UserProfiles = new List<IUserProfile>(GlobalServices.UserSettingsService.UserProfiles);
            // Enumerable.First throws InvalidOperationException when the service has no profiles,
            // so at least one must exist before the dialog loads.
            _userProfilesControl.UserProfile = System.Linq.Enumerable.First(GlobalServices.UserSettingsService.UserProfiles);
        }
 
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {            
           
        }

        #region IDialog
        public bool IsVisible
        {
            get { return Visible; }
        }

        public IWin32Window NativeWindow
        {
            get { return this; }
        }

        DialogResult IDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        System.Drawing.Size IDialog.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        System.Windows.Forms.FormBorderStyle IDialog.FormBorderStyle
        {
            get { return FormBorderStyle; }
            set { FormBorderStyle = value; }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this check skips
            // disposing it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProfilesDialog));
            this._buttonPanel = new Garletor.MultiTerm.Desktop.Common.ButtonPanel();
            this._userProfilesControl = new Garletor.MultiTerm.Desktop.Platform.Implementation.Settings.UserProfilesControl();
            this.SuspendLayout();
            // 
            // _buttonPanel
            // 
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 8;
            this._buttonPanel.Buttons = Buttons.OK | Buttons.Cancel;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.ButtonClicked += new Garletor.MultiTerm.Desktop.Common.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
            // 
            // _userProfilesControl
            // 
            resources.ApplyResources(this._userProfilesControl, "_userProfilesControl");
            this._userProfilesControl.Name = "_userProfilesControl";
            // 
            // UserProfilesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._buttonPanel);
            this.Controls.Add(this._userProfilesControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserProfilesDialog";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
