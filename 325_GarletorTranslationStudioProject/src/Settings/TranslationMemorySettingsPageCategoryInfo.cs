using System.ComponentModel;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Metadata for the translation memory settings category; every value is fixed, and only Name,
    /// Description and Icon can be reassigned after construction.
    /// </summary>
    internal class TranslationMemorySettingsPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        #region ISettingsPageCategoryMetadata Members

        /// <summary>
        /// Get the settings page category unique identifier.
        /// </summary>
        public string Id
        {
            get
            {
                // This identifier must stay unique among registered settings page categories and
                // must not change once settings pages refer to it.
                return "TranslationMemorySettings_Category";
            }
        }

        /// <summary>
        /// Get the settings page category type.
        /// </summary>
        public System.Type SettingsPageCategoryType
        {
            get
            {
                return typeof(TranslationMemorySettingsPageCategory);
            }
        }

        /// <summary>
        /// Get the parent settings page category id.
        /// </summary>
        public string ParentSettingsPageCategoryId
        {
            get
            {
                // An empty parent id together with IsRoot returning false leaves placement in the
                // settings tree to the host.
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the settings page category name.
        /// </summary>
        public string Name { get; set; } = StringResources.TranslationMemorySettings_Category;

        /// <summary>
        /// Get the settings page category description.
        /// </summary>
        public string Description { get; set; } = StringResources.TranslationMemorySettings_Category_Description;

        /// <summary>
        /// Get the settings page category icon.
        /// </summary>
        public Icon Icon { get; set; } = ImageResources.TranslationMemory;
        

        /// <summary>
        /// Get the page category help topic id.
        /// </summary>
        public string HelpTopic
        {
            get
            {
                // No help topic is linked, so the category supplies an empty topic id rather than
                // null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the extension id of the settings page category that this settings page category should be inserted before.
        /// </summary>
        public string InsertBefore
        {
            get
            {
                // Empty InsertBefore and InsertAfter values mean no ordering is requested relative
                // to other categories.
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the extension id of the settings page category that this settings page category should be inserted after.
        /// </summary>
        public string InsertAfter
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the value indicating that this settings page category will be on the top level of the settings tree.
        /// </summary>
        public bool IsRoot
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
