/*
 * Control showing the current profile's name and three radio buttons, each mapped to a
 * UserProfileAction value.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
    partial class ChooseActionWizardPageControl : UserControl, IWizardControl
    {
        public ChooseActionWizardPageControl()
        {
            InitializeComponent();
            // The name is read once at construction and is not refreshed afterwards.
            this._currentProfileNameLabel.Text = GlobalServices.UserSettingsService.CurrentUserProfile.Name;
        }

        /// <summary>
        /// Export is checked first, then Change. Anything else, including no button checked, counts
        /// as Reset. The designer checks Export initially.
        /// </summary>
        public UserProfileAction Action
        {
            get
            {
                if (this._exportSettingsRadioButton.Checked)
                {
                    return UserProfileAction.Export;
                }
                else if (this._changeProfileRadioButton.Checked)
                {
                    return UserProfileAction.Change;
                }
                else
                {
                    return UserProfileAction.Reset;
                }
            }

            set
            {
                // Checking one radio button unchecks its siblings in the same panel. A value
                // outside the three cases leaves the selection as it was.
                switch (value)
                {
                    case UserProfileAction.Export:
                        this._exportSettingsRadioButton.Checked = true;
                        break;

                    case UserProfileAction.Change:
                        this._changeProfileRadioButton.Checked = true;
                        break;

                    case UserProfileAction.Reset:
                        this._resetRadioButton.Checked = true;
                        break;
                }
            }
        }
    }
}
