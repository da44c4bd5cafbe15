/*
 * Base for settings pages that sit somewhere under a Filter Administrator category. It finds that
 * category by walking up the parent chain from the site's category, and it exposes the page's data
 * source as a settings bundle. Site must be set before either property is read.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Abstract class for extending Filter Administrator settings pages
    /// </summary>
    public abstract class AbstractFilterAdministratorSettingsPage : AbstractSettingsPage, ISettingsPageSiteAware
    {
        protected FilterAdministratorSettingsCategory FilterAdministratorSettingsCategory
        {
            get
            {
                var category = Site.Category;
                while (!(category.SettingsPageCategory is FilterAdministratorSettingsCategory))
                {
                    category = category.Parent;
                }

                return (FilterAdministratorSettingsCategory)category.SettingsPageCategory;
            }
        }

        /// <summary>
        /// The cast throws if DataSource is not an ISettingsBundle.
        /// </summary>
        protected ISettingsBundle SettingsBundle => (ISettingsBundle)DataSource;

        /// <inheritdoc />
        public virtual ISettingsPageSite Site { get; set; }
    }
}
