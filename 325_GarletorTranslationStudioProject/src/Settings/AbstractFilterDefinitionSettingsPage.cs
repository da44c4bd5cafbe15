/*
 * A base class for settings pages that belong to filter definitions. Setting Site walks up the
 * site's category chain until it reaches a FilterDefinitionSettingsCategory. Subclasses must
 * implement reloading their values from a settings bundle.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public abstract class AbstractFilterDefinitionSettingsPage : AbstractFilterAdministratorSettingsPage, ISettingsPageSiteAware
    {
        #region ISettingsPageSite Members

        public override ISettingsPageSite Site
        {
            get => base.Site;

            set
            {
                // The base setter runs first, so Site.Category below reads the newly assigned
                // site.
                base.Site = value;

                ISettingsPageCategoryReference settingsPageCategoryReference = Site.Category;
                // The walk stops at the nearest FilterDefinitionSettingsCategory, starting from
                // the site's own category.
                while (!(settingsPageCategoryReference.SettingsPageCategory is FilterDefinitionSettingsCategory))
                {
                    settingsPageCategoryReference = settingsPageCategoryReference.Parent;
                }
            }
        }

        #endregion

        public abstract void ReloadSettings(ISettingsBundle settingsBundle);
    }
}
