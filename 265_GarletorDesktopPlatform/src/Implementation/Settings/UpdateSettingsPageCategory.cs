/*
 * On initialisation through OnInit, this page category adds a single update settings page,
 * identified by its Id and given a localised title, description and help topic.
 */
using System.Windows.Controls;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Desktop.Platform.Implementation.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    public class UpdateSettingsPageCategory : AbstractSettingsPageCategory
    {
        public UpdateSettingsPageCategory() : base()
        {
        }

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            AddSettingsPage(new SettingsPageReference<UpdateSettingsPage>(
                "General.UpdateSettingsPage", StringResources.UpdateSettings_General, StringResources.UpdateSettings_General_Description, HelpID_Desktop.Options_Automatic_Updates));
        }
    }
}
