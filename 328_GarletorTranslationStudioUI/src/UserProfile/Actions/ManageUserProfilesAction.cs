/*
 * A menu action that opens the user profile wizard. Execute sets up the wizard window, registers
 * four pages, builds the wizard with a new shared data object and then shows it. Nothing is kept
 * between runs.
 */
using System.Windows.Media;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.UI.UserProfile.Screens;

namespace Garletor.TranslationStudio.UI.UserProfile.Actions
{

    internal class ManageUserProfilesAction : AbstractAction
    {

        readonly IWizardBuilder _wizardBuilder;
        readonly IIconsProvider _iconsProvider; 
        
        public ManageUserProfilesAction(IWizardBuilder wizardBuilder, IIconsProvider iconsProvider)
        {
            _wizardBuilder = wizardBuilder;
            _iconsProvider = iconsProvider;
        }
        public override void Execute()
        {
            // The 'as' cast gives null when the icon stored under this key is not a DrawingImage,
            // which leaves PageIconFallback null.
            var imageResource = _iconsProvider.UserIcons["UserSettingsIcon"] as DrawingImage;

            WizardConfiguration wizardConfiguration = new WizardConfiguration
            {
                Id = "UserProfileWizard",
                MinWidth = 640,
                MinHeight = 480,
                Width = 800,
                Height = 600,
                Title = StringResources.UserProfileWizard,
                PageIconFallback = imageResource
            };

            // Pages are registered in this order: choose action, backup, select profile, export.
            // Each run builds from a fresh UserProfileSharedWizardData, so earlier choices are not
            // carried into the next run.
            var wizard = _wizardBuilder
                .SetConfiguration(wizardConfiguration)
                .SetHeaderType(WizardHeaderType.Details)
                .AddPage<ChooseActionWizardPageView, ChooseActionWizardPageViewModel>()
                .AddPage<BackupWizardPageView, BackupWizardPageViewModel>()
                .AddPage<SelectUserProfileWizardPageView, SelectUserProfileWizardPageViewModel>()
                .AddPage<ExportWizardPageView, ExportWizardPageViewModel>()
                .Build<IUserProfileSharedWizardData, IUserProfileWizardService>(new UserProfileSharedWizardData());
            wizard.ShowDialog();
        }

    }
}
