/*
 * Supplies the metadata for the fuzzy match repair category: a fixed id, a localized name and
 * description, an icon, and the category class to create. Its placement and help members return
 * empty strings, and IsRoot is false.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    internal class FuzzyMatchRepairSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        #region ISettingsPageCategoryMetadata members
        public string Id { get { return "FuzzyMatchRepairSettingsCategory"; } }

        /// <summary>
        /// Name, Description and Icon start from resources but are settable, unlike the fixed
        /// getters.
        /// </summary>
        public string Name { get; set; } = StringResources.FuzzyMatchRepairSettings_Category;

        public string Description { get; set; } = StringResources.FuzzyMatchRepairSettings_Category_Description;

        public Icon Icon { get; set; } = ImageResources.FuzzyMatchRepair;
        /// <summary>
        /// Points at FuzzyMatchRepairSettingsPageCategory, whose OnInit adds the general page.
        /// </summary>
        public Type SettingsPageCategoryType
        {
            get { return typeof(FuzzyMatchRepairSettingsPageCategory); }
        }

        public string ParentSettingsPageCategoryId { get { return string.Empty; } }

        public string HelpTopic { get { return string.Empty; } }

        public string InsertBefore { get { return string.Empty; } }

        public string InsertAfter { get { return string.Empty; } }

        public bool IsRoot { get { return false; } }
        #endregion
    }
}
