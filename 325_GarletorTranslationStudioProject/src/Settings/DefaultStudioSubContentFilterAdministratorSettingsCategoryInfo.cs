using Garletor.Platform.Interfaces.Settings;
using System;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Metadata for the default-template sub-content page; it implements the plain metadata
    /// interface, so it has no configuration mode.
    /// </summary>
    class DefaultStudioSubContentFilterAdministratorSettingsCategoryInfo : ISettingsPageCategoryMetadata
    {
        #region ISettingsPageCategoryMetadata Members

        /// <summary>
        /// Gets the identifier, which uniquely identifies a settings category at design-time
        /// </summary>
        public string Id { get { return "SubContentFilterAdministratorSettingsCategory"; } }

        /// <summary>
        /// Gets the Id of the root category.
        /// Pass an empty string for root categories otherwise the 'Parent' category
        /// will be created earlier
        /// </summary>
        public string ParentSettingsPageCategoryId { get { return string.Empty; } }

        /// <summary>
        /// Gets the name of the help topic, associated with the settings page category.
        /// If the name is not specified, <see cref="SettingsIdsMetadata.Id"/> is used instead.
        /// </summary>
        public string HelpTopic { get { return string.Empty; } }

        /// <summary>
        /// Gets the unique ID of the settings page before which to create the settings page category
        /// </summary>
        public string InsertBefore { get { return "VerificationSettingsCategory"; } }

        /// <summary>
        /// Gets the unique ID of the settings page after which to create the settings page category
        /// </summary>
        public string InsertAfter { get { return "FilterAdministratorSettingsCategory"; } }

        /// <summary>
        /// Gets the concrete type of the settings page category to be instantiated by the platform's settings framework.
        /// </summary>
        public Type SettingsPageCategoryType { get { return typeof(DefaultStudioSubContentFilterAdministratorSettingsCategory); } }

        /// <summary>
        /// Gets the name of the project settings page category
        /// </summary>
        public string Name { get; set; } = StringResources.SubContentFilterAdministratorSettingsCategory_Name;

        /// <summary>
        /// Gets the description of the project settings page category
        /// </summary>
        public string Description { get; set; } = StringResources.SubContentFilterAdministratorSettingsCategory_Description;

        /// <summary>
        /// Gets the icon of the project settings page category
        /// </summary>
        public Icon Icon { get; set; } = ImageResources.FilterAdministratorSettingsCategory;

        /// <summary>
        /// Gets a value indicating whether the settings page category
        /// should be created as a root of a separate category tree.
        /// That is, it is shown immediately after the General category.
        /// </summary>
        public bool IsRoot { get { return true; } }

        #endregion
    }
}
