using System;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings
{
    // Garletor.ProjectApi declares an ISettingsGroup of its own (the 2009 server API); these items take the settings one.
    using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

    /// <summary>
    /// Represents a single HTML attribute Translatability setting.
    /// </summary>
    public class AttributeRule : ISerializableListItem, ICloneable
    {
        #region ISerializableListItem setting names

        /// <summary>
        /// The name of the setting determining the name of the HTML attribute.
        /// </summary>
        public const string SettingName = "Name";

        /// <summary>
        /// The name of the setting determining if the HTML attribute is translatable.
        /// </summary>
        public const string SettingIsTranslatable = "IsTranslatable";

        /// <summary>
        /// The default value for the <link Garletor.Desktop.Plugins.Html.HtmlExtractorSettings.AttributeRule.Name Name>
        /// property if the setting doesn't exist in a file type configuration.
        /// </summary>
        public const string InvalidAttributeName = "<invalid attribute name>";

        #endregion ISerializableListItem setting names

        #region default values of properties

        /// <summary>
        /// The value of the <link Garletor.Desktop.Plugins.Html.HtmlExtractorSettings.AttributeRule.IsTranslatable IsTranslatable>
        /// property if the setting doesn't exist in a file type configuration.
        /// </summary>
        public const bool DefaultIsTranslatable = false;

        #endregion default values of properties

        #region member variables

        /// <summary>
        /// The name of the attribute.
        /// </summary>
        private string name;

        /// <summary>
        /// <c>true</c> if the attribute is translatable.
        /// </summary>
        private bool isTranslatable;

        #endregion member variables

        #region public interface

        /// <summary>
        /// Declares the public constructor.
        /// </summary>
        public AttributeRule()
            : base()
        {
        }

        /// <summary>
        /// Creates a new HtmlExtractorSettings.AttributeRule object.
        /// </summary>
        /// <param name="name">The name of the new rule. Must not be <c>null</c>.</param>
        /// <param name="isTranslatable"><c>true</c> if the attribute is translatable, <c>false</c> otherwise.</param>
        public AttributeRule(string name, bool isTranslatable)
            : base()
        {
            // The name is stored as given; null is not rejected here, and Equals and GetHashCode
            // both tolerate it.
            this.name = name;
            this.isTranslatable = isTranslatable;
        }

        /// <summary>
        /// The copy constructor.
        /// </summary>
        /// <param name="other">The object to clone.</param>
        protected AttributeRule(AttributeRule other)
            : base()
        {
            name = other.name;
            isTranslatable = other.isTranslatable;
        }

        /// <summary>
        /// Gets or sets the name of the attribute.
        /// </summary>
        /// <value>The name of the attribute.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the IsTranslatable setting.
        /// </summary>
        /// <value>The IsTranslatable setting.</value>
        public bool IsTranslatable
        {
            get { return isTranslatable; }
            set { isTranslatable = value; }
        }

        /// <summary>
        /// Returns true is this instance equals a given object.
        /// </summary>
        /// <param name="obj">An instance of HtmlExtractorSettings.AttributeRule or null.</param>
        /// <returns><c>true</c> if both objects are equal, <c>false</c> otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Exact type comparison keeps a subclass instance from equalling a base instance, so
            // equality stays symmetric across the hierarchy.
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }
            var other = (AttributeRule) obj;

            // compare the names
            if ((name == null) != (other.name == null)) {
                // One name null and the other not means unequal; two null names fall through to
                // the flag comparison.
                return false;
            }
            // both are not null -> compare them
            // Case-insensitive, because Problem Analysis thinks the attribute name 'href' is
            // different from 'HREF' (html is case-insensitive)
            if (
                name != null
                && !(name.Equals(other.name, StringComparison.InvariantCultureIgnoreCase))
            ) {
                // name's are different
                return false;
            }

            // compare the IsTranslatable flags
            if (isTranslatable != other.isTranslatable) {
                // IsTranslatable settings are different
                return false;
            }

            // all settings are equal
            return true;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // The hash ignores case like Equals does, so "href" and "HREF" produce the same hash
            // code in hashed collections.
            return
                (name != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(name) : 0)
                ^ isTranslatable.GetHashCode();
        }

        #endregion public interface

        #region ICloneable Members

        /// <summary>
        /// Returns a new deep copy of this object.
        /// </summary>
        /// <returns>A new deep copy of this object.</returns>
        public object Clone()
        {
            // Both fields are a string and a bool, so the copy constructor's field copy is enough
            // for an independent copy.
            return new AttributeRule(this);
        }

        #endregion ICloneable Members

        #region ISerializable Members

        /// <summary>
        /// Saves the object to a list item setting in a given settings group.
        /// </summary>
        /// <param name="settingsGroup">The settings group the object is to be saved to.</param>
        /// <param name="listItemSetting">The name of the list item setting this object corresponds to.</param>
        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // A null list item prefix would build setting names like "Name" shared by every item,
            // so it is rejected before anything is written.
            if (listItemSetting == null) {
                // not saved
                throw new NullReferenceException();
            }

            // Setting names are the prefix followed by the field name, for example prefix "Rule3"
            // gives "Rule3Name" and "Rule3IsTranslatable".
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingName, Name, InvalidAttributeName);
            // The default passed here is the literal false, which equals DefaultIsTranslatable; an
            // unchanged false is not added as a new setting.
            UpdateSettingInSettingsGroup(
                settingsGroup, listItemSetting + SettingIsTranslatable, IsTranslatable, false
            );
        }

        /// <summary>
        /// Loads the object from a settings group.
        /// </summary>
        /// <param name="settingsGroup">The settings group the object is to be loaded from.</param>
        /// <param name="listItemSetting">The name of the list item setting this object corresponds to.</param>
        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // Same prefix rule as saving; the names read must match those written.
            if (listItemSetting == null) {
                // not saved
                throw new NullReferenceException();
            }

            // A missing name setting loads as the placeholder text, mirroring the default used
            // when saving, so a rule saved with that placeholder round-trips without a stored
            // value.
            Name = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingName, InvalidAttributeName);
            IsTranslatable = GetSettingFromSettingsGroup(
                settingsGroup, listItemSetting + SettingIsTranslatable, false
            );
        }

        /// <summary>
        /// Removes the settings in a settings group that were written for this list item object
        /// by calling <link Garletor.FileTypes.GarletorXliff.Milestone2.ISerializableListItem.SaveToSettingsGroup(Garletor.FileTypes.GarletorXliff.Milestone2.ISettingsGroup, System.String)>.
        /// </summary>
        /// <param name="settingsGroup">The settings group to clear the list item values in.</param>
        /// <param name="listItemSetting">The name of the list item setting this object corresponds to.</param>
        /// <remarks>
        /// This is necessary when a List object receives a SettingsGroupNotification.
        /// before receiving a settings group for the list item's reconfiguration.
        /// The list item settings must be deleted from the old settings group,
        /// otherwise settings containers might retain settings which no longer exist in a file type.
        /// </remarks>
        public void ClearListItemSettings(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // Same prefix rule; removal must use the exact names written by SaveToSettingsGroup or
            // stale settings remain.
            if (listItemSetting == null) {
                // not saved
                throw new NullReferenceException();
            }

            settingsGroup.RemoveSetting(listItemSetting + SettingName);
            settingsGroup.RemoveSetting(listItemSetting + SettingIsTranslatable);
        }

        /// <summary>
        /// Gets a setting from a settings group, if it exists.
        /// </summary>
        /// <typeparam name="T">The expected value type of the setting.</typeparam>
        /// <param name="settingsGroup">The settings group to get the setting from.</param>
        /// <param name="settingName">The name of the setting.</param>
        /// <param name="defaultValue">The value to return if the setting cannot be found.</param>
        /// <returns>The setting value or <param name="defaultValue">defaultValue</param> if the setting cannot be found.</returns>
        protected static T GetSettingFromSettingsGroup<T>(ISettingsGroup settingsGroup, string settingName, T defaultValue)
        {
            // Checking ContainsSetting first keeps the default from being read through GetSetting
            // when nothing was stored.
            if (settingsGroup.ContainsSetting(settingName)) {
                var setting = settingsGroup.GetSetting<T>(settingName);
                return setting.Value;
            }
            else {
                return defaultValue;
            }
        }

        /// <summary>
        /// Updates a value in a settings group, but
        /// does not set the value if is equal to a default value.
        /// </summary>
        /// <param name="settingsGroup">The settings group to update.</param>
        /// <param name="settingName">The name of the setting.</param>
        /// <param name="settingValue">The new value of the setting.</param>
        /// <param name="defaultValue">The default value of the setting.</param>
        /// <remarks>
        /// This method always updates a setting if it already exists and
        /// it adds new settings only if their value is not equal to the default value.
        /// </remarks>
        protected static void UpdateSettingInSettingsGroup<T>(ISettingsGroup settingsGroup, string settingName, T settingValue, T defaultValue)
        {
            // An existing setting is always overwritten, even with the default value, so an
            // earlier non-default value cannot survive.
            if (settingsGroup.ContainsSetting(settingName)) {
                settingsGroup.GetSetting<T>(settingName).Value = settingValue;
            }
            else if (!object.Equals(settingValue, defaultValue)) {
                settingsGroup.GetSetting<T>(settingName).Value = settingValue;
            }
        }

        #endregion ISerializable Members
    }
}
