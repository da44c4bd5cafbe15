using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
    /// <summary>
    /// Represents the NonTranslatable styles settings for the bilingual filter.
    /// </summary>
    public sealed class NonTranslatableStylesSettings : AbstractSettingsClass
    {
        /// <summary>
        /// Constant field to identify this specific setting.
        /// </summary>
        public override string SettingName
        {
            get
            {
                // This name identifies the settings group. Changing it leaves previously stored
                // style lists unread.
                return "NonTranslatableStylesSettings";
            }
        }

        /// <summary>
        /// Gets or sets the list of non translatable styles.
        /// </summary>
        public List<string> NonTranslatableStyles { get; set; }

        /// <summary>
        /// Name of the default rule.
        /// </summary>
        private const string NonTranslatableStylesName = "NonTranslatableStyles";

        /// <summary>
        /// Gets the default rule for the non translatable styles.
        /// </summary>
        private List<string> DefaultNonTranslatableStyleMappingRules
        {
            get
            {
                // A new empty list is returned on every access. Because of that, ResetToDefaults
                // and Read never hand out a list shared with another instance or with the default.
                return new List<string>();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonTranslatableStylesSettings"/> class.
        /// </summary>
        public NonTranslatableStylesSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Explicitly read the settings from the given source.
        /// </summary>
        /// <param name="valueGetter">Object to help with retrieving settings.</param>
        public override void Read(IValueGetter valueGetter)
        {
            // The fallback is an empty list, so a missing key yields no non-translatable styles.
            NonTranslatableStyles = valueGetter.GetStringList(NonTranslatableStylesName, DefaultNonTranslatableStyleMappingRules);
        }

        /// <summary>
        /// Save your custom field data, retrieving them from the given source.
        /// </summary>
        /// <param name="valueProcessor">Object to help with the retrieval.</param>
        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(NonTranslatableStylesName, NonTranslatableStyles, DefaultNonTranslatableStyleMappingRules);
        }

        /// <summary>
        /// Create a deep clone of this class.
        /// </summary>
        /// <returns>The cloned settings object.</returns>
        public override object Clone()
        {
            // The list is copied rather than shared, so editing the clone's styles does not change
            // this instance.
            return new NonTranslatableStylesSettings
            {
                NonTranslatableStyles = new List<string>(NonTranslatableStyles)
            };
        }
        /// <summary>
        /// Determines if two settings classes are the same.
        /// </summary>
        /// <param name="other">The object to be compared with.</param>
        /// <returns>True/false based on the comparison result.</returns>
        public override bool Equals(ISettingsClass other)
        {
            // A null argument or another settings type gives false.
            NonTranslatableStylesSettings otherSettings = other as NonTranslatableStylesSettings;
            if (otherSettings != null)
                return Enumerable.SequenceEqual(otherSettings.NonTranslatableStyles, NonTranslatableStyles);
            return false;
        }

        /// <summary>
        /// Reset all settings to the defaults.
        /// </summary>
        public override void ResetToDefaults()
        {
            // This assigns a new list rather than clearing the current one. Any list reference
            // obtained earlier keeps its old contents.
            NonTranslatableStyles = DefaultNonTranslatableStyleMappingRules;
        }
    }
}
