/*
 * Holds one HTML element rule (an XPath, an enabled flag, a tag type, a content type, a protection
 * level and a list of attribute rules) and stores it in a settings group. Each property setter
 * except UsesDefaultAttributeRules raises PropertyChanged. A change reported under the name
 * "Xpath" is widened so that listeners also hear about the derived Name. Saving writes each value
 * under the caller's key prefix plus a fixed suffix, and attribute rules go under numbered
 * prefixes starting at 0. Loading and clearing walk those numbers until the first index whose Name
 * setting is absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings
{
    // Garletor.ProjectApi declares an ISettingsGroup of its own (the 2009 server API); these items take the settings one.
    using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

    /// <summary>
    /// Acts as a list item for the settings framework and as a bindable object through
    /// INotifyPropertyChanged. Clone gives a copy whose attribute rules are deep-copied.
    /// </summary>
    public class ElementRule : ISerializableListItem, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Each key is the caller's prefix followed by one of these suffixes; for the prefix
        /// "Rule3", the XPath is stored under "Rule3XPath".
        /// </summary>
        protected const String SettingXPath = "XPath";
        protected const String SettingEnabled = "Enabled";
        protected const String SettingTagType = "TagType";
        protected const String SettingContentType = "ContentType";
        protected const String SettingProtection = "Protection";
        protected const String SettingAttributeRules = "AttributeRules";
        protected const String SettingUsesDefaultAttributes = "UsesDefaultAttributes";

        /// <summary>
        /// These defaults are the baseline for saving and loading: a missing key reads back as its
        /// default, and a value equal to its default is only written if its key already exists.
        /// </summary>
        protected const String DefaultXPath = null;
        protected const bool DefaultEnabled = true;
        protected const TagType DefaultTagType = TagType.Inline;
        protected const ElementContentType DefaultContentType = ElementContentType.Normal;
        protected const ContentProtection DefaultProtection = ContentProtection.SameAsSurrounding;

        private bool _enabled;
        private String _xpath;
        private TagType _tagType;
        private ElementContentType _contentType;
        private ContentProtection _protection;
        private ObservableList<AttributeRule> _attributeRules;

        /// <summary>
        /// Xpath starts as null, so Name reads as an empty string until an XPath is assigned.
        /// </summary>
        public ElementRule()
        {
            Enabled = DefaultEnabled;
            Xpath = DefaultXPath;
            TagType = DefaultTagType;
            ContentType = DefaultContentType;
            Protection = DefaultProtection;
            AttributeRules = new ObservableList<AttributeRule>();
        }

        /// <summary>
        /// No handler can be attached while the constructor runs, so the notifications raised by
        /// these setters reach nobody.
        /// </summary>
        public ElementRule(String xpath)
        {
            Enabled = DefaultEnabled;
            TagType = DefaultTagType;
            ContentType = DefaultContentType;
            Protection = DefaultProtection;
            AttributeRules = new ObservableList<AttributeRule>();
            Xpath = xpath;
        }

        /// <summary>
        /// Copies the scalar settings from other, which must not be null. When cloneAttributes is
        /// true, each attribute rule is deep-copied through its Clone. When it is false, the list
        /// stays empty and UsesDefaultAttributeRules is set to mark the copy.
        /// </summary>
        public ElementRule(ElementRule other, bool cloneAttributes)
        {
            // The list is created before anything else so that the clone loop below has a list to
            // add to.
            AttributeRules = new ObservableList<AttributeRule>();
            Enabled = other.Enabled;
            Xpath = other.Xpath;
            TagType = other.TagType;
            ContentType = other.ContentType;
            Protection = other.Protection;
            if (cloneAttributes)
            {
                foreach (var rule in other.AttributeRules)
                {
                    AttributeRules.Add((AttributeRule) rule.Clone());
                }
            }
            else
                UsesDefaultAttributeRules = true;
        }

        /// <summary>
        /// Used by Clone, and it always deep-copies the attribute rules.
        /// </summary>
        protected ElementRule(ElementRule other)
            : this(other, true)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                OnPropertyChanged(SettingEnabled);
            }
        }

        public String Xpath
        {
            get { return _xpath; }
            set
            {
                // Name is derived from the XPath, so both names are announced whenever the XPath
                // changes.
                _xpath = value;
                OnPropertyChanged("Xpath");
                OnPropertyChanged("Name");
            }
        }

        public String Name
        {
            get { return ParseXPathForElementName(Xpath); }
            set
            {
                // The Xpath setter raises both notifications here as well.
                Xpath = ReplaceElementNameInXPath(value, Xpath);
                OnPropertyChanged("Xpath");
                OnPropertyChanged("Name");
            }
        }

        public TagType TagType
        {
            get { return _tagType; }
            set
            {
                _tagType = value;
                OnPropertyChanged(SettingTagType);
            }
        }

        public ElementContentType ContentType
        {
            get { return _contentType; }
            set
            {
                _contentType = value;
                OnPropertyChanged(SettingContentType);
            }
        }

        public ContentProtection Protection
        {
            get { return _protection; }
            set
            {
                _protection = value;
                OnPropertyChanged(SettingProtection);
            }
        }

        public ObservableList<AttributeRule> AttributeRules
        {
            get { return _attributeRules; }
            set
            {
                // Replacing the list also announces TranslatableAttributes, because that view is
                // computed from the list. Edits made inside the list are not passed on through
                // this class's PropertyChanged.
                _attributeRules = value;
                OnPropertyChanged(SettingAttributeRules);
                OnPropertyChanged("TranslatableAttributes");
            }
        }

        /// <summary>
        /// Only the copy constructor and loading set this. Its setter raises no notification.
        /// </summary>
        public bool UsesDefaultAttributeRules { get; internal set; }

        /// <summary>
        /// Filters AttributeRules lazily each time it is enumerated, so it reflects the list's
        /// contents at enumeration time.
        /// </summary>
        public IEnumerable<AttributeRule> TranslatableAttributes
        {
            get
            {
                foreach (AttributeRule rule in AttributeRules)
                {
                    if (rule.IsTranslatable)
                        yield return rule;
                }
            }
        }

        /// <summary>
        /// The runtime types must match exactly, so an ElementRule never equals an instance of a
        /// subclass. XPaths are compared ignoring case with the invariant culture, and two null
        /// XPaths count as equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (GetType() != obj.GetType())
                return false;
            var other = (ElementRule) obj;
            if (Enabled != other.Enabled)
                return false;
            if ((Xpath == null) != (other.Xpath == null))
                return false;
            if (Xpath != null && !Xpath.Equals(other.Xpath, StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (TagType != other.TagType)
                return false;
            if (ContentType != other.ContentType)
                return false;
            if (Protection != other.Protection)
                return false;
            if (AttributeRules.Count != other.AttributeRules.Count)
                return false;
            // Attribute rules are paired by name ignoring case rather than by position, so the
            // order of the two lists does not matter.
            foreach (var rule in AttributeRules)
            {
                AttributeRule otherRule = other.AttributeRules.Find((attr) => attr.Name.Equals(rule.Name, StringComparison.InvariantCultureIgnoreCase));
                if (otherRule == null)
                    return false;
                if (!otherRule.Equals(rule))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same name-based attribute comparison as Equals but ignores every other field.
        /// </summary>
        public bool CompareAttributeRules(ElementRule other)
        {
            if (AttributeRules.Count != other.AttributeRules.Count)
                return false;
            foreach (var rule in AttributeRules)
            {
                AttributeRule otherRule = other.AttributeRules.Find((attr) => attr.Name.Equals(rule.Name, StringComparison.InvariantCultureIgnoreCase));
                if (otherRule == null)
                    return false;
                if (!otherRule.Equals(rule))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // XOR-combining the attribute hashes makes the result independent of list order, which
            // matches Equals.
            int attributeHash = 0;
            foreach (var attr in AttributeRules)
            {
                attributeHash ^= attr.GetHashCode();   
            }

            // The XPath is hashed with the case-insensitive invariant comparer, so XPaths that
            // Equals treats as equal also hash alike.
            return Enabled.GetHashCode() ^ (Xpath != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Xpath) ^ 0 : 0) ^ TagType.GetHashCode() ^ ContentType.GetHashCode() ^ Protection.GetHashCode() ^ attributeHash;
        }

        #region ICloneable Members

        public Object Clone()
        {
            return new ElementRule(this);
        }

        #endregion

        #region ISerializableListItem Members

        /// <summary>
        /// listItemSetting is this item's key prefix and must not be null.
        /// </summary>
        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, String listItemSetting)
        {
            if (listItemSetting == null)
            {
                throw new NullReferenceException();
            }
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingXPath, Xpath, DefaultXPath);
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingEnabled, Enabled, DefaultEnabled);
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingTagType, TagType, DefaultTagType);
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingContentType, ContentType,
                DefaultContentType);
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingProtection, Protection,
                DefaultProtection);
            // Because false is the baseline, this flag is only written when it is true or when its
            // key already exists.
            UpdateSettingInSettingsGroup(settingsGroup, listItemSetting + SettingUsesDefaultAttributes, UsesDefaultAttributeRules, false);
            if (AttributeRules != null)
            {
                // Attribute rule n is saved under the prefix plus "AttributeRules" plus n, for
                // example "Rule3AttributeRules0", then "Rule3AttributeRules1".
                String preSetting = listItemSetting + SettingAttributeRules;
                int n = 0;
                foreach (AttributeRule rule in AttributeRules)
                {
                    rule.SaveToSettingsGroup(settingsGroup, preSetting + n);
                    n++;
                }
            }
        }

        /// <summary>
        /// Missing keys fall back to the defaults. Attribute rules are added to the current list
        /// rather than replacing it.
        /// </summary>
        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, String listItemSetting)
        {
            if (listItemSetting == null)
            {
                throw new NullReferenceException();
            }
            Xpath = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingXPath, DefaultXPath);
            Enabled = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingEnabled, DefaultEnabled);
            TagType = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingTagType,
                DefaultTagType);
            ContentType = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingContentType,
                DefaultContentType);
            Protection = GetSettingFromSettingsGroup(settingsGroup, listItemSetting + SettingProtection,
                DefaultProtection);
            UsesDefaultAttributeRules = GetSettingFromSettingsGroup(settingsGroup,
                listItemSetting + SettingUsesDefaultAttributes, false);

            String preSetting = listItemSetting + SettingAttributeRules;
            int n = 0;
            bool settingExists;
            // Index 0 is checked first, and reading stops at the first n whose "Name" key is
            // missing. Saved indexes must therefore run unbroken from 0, or the rules after a gap
            // are not loaded.
            do
            {
                String preSettingAndIndex = preSetting + n;
                settingExists = settingsGroup.ContainsSetting(preSettingAndIndex + "Name");
                if (settingExists)
                {
                    // If the list was set to null, a new one is created here before the rule is
                    // added.
                    if (AttributeRules == null)
                        AttributeRules = new ObservableList<AttributeRule>();
                    var rule = new AttributeRule();
                    rule.PopulateFromSettingsGroup(settingsGroup, preSettingAndIndex);
                    AttributeRules.Add(rule);
                }
                n++;
            } while (settingExists);
        }

        /// <summary>
        /// Removes the scalar keys, then clears the numbered attribute rules up to the first gap,
        /// the same way loading finds them.
        /// </summary>
        public void ClearListItemSettings(ISettingsGroup settingsGroup, String listItemSetting)
        {
            if (listItemSetting == null)
            {
                throw new NullReferenceException();
            }
            settingsGroup.RemoveSetting(listItemSetting + SettingXPath);
            settingsGroup.RemoveSetting(listItemSetting + SettingEnabled);
            settingsGroup.RemoveSetting(listItemSetting + SettingTagType);
            settingsGroup.RemoveSetting(listItemSetting + SettingContentType);
            settingsGroup.RemoveSetting(listItemSetting + SettingProtection);
            settingsGroup.RemoveSetting(listItemSetting + SettingUsesDefaultAttributes);

            // A single AttributeRule instance is used to clear every index; the prefix passed in
            // selects which keys it clears.
            var rule = new AttributeRule();
            String preSetting = listItemSetting + SettingAttributeRules;
            int n = 0;
            bool settingExists;
            do
            {
                String preSettingAndIndex = preSetting + n;
                settingExists = settingsGroup.ContainsSetting(preSettingAndIndex + "Name");
                if (settingExists)
                {
                    rule.ClearListItemSettings(settingsGroup, preSettingAndIndex);
                }
                n++;
            } while (settingExists);
        }

        #endregion

        /// <summary>
        /// The name "xpath" is matched in any letter case and expands into both an Xpath event and
        /// a Name event. Other names are raised exactly as given. Nothing happens when no handler
        /// is attached.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                var properties = new List<string>();
                if (propertyName.ToLower().Equals("xpath"))
                {
                    properties.Add("Xpath");
                    properties.Add("Name");
                }
                else
                {
                    properties.Add(propertyName);
                }

                foreach (var property in properties)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(property));
                }
            }
        }

        /// <summary>
        /// Returns the stored value only when the key exists, and otherwise returns defaultValue.
        /// </summary>
        protected static T GetSettingFromSettingsGroup<T>(ISettingsGroup settingsGroup, String settingName,
            T defaultValue)
        {
            if (settingsGroup.ContainsSetting(settingName))
            {
                return settingsGroup.GetSetting<T>(settingName).Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// An existing key is always overwritten, even with its default, so a value changed back to
        /// its default replaces the stored one. A missing key is only written when the value
        /// differs from its default: Enabled false is saved, but Enabled true is not.
        /// </summary>
        protected static void UpdateSettingInSettingsGroup<T>(ISettingsGroup settingsGroup, String settingName,
            T settingValue,
            T defaultValue)
        {
            if (settingsGroup.ContainsSetting(settingName))
            {
                settingsGroup.GetSetting<T>(settingName).Value = settingValue;
            }
            else if (!Equals(settingValue, defaultValue))
            {
                settingsGroup.GetSetting<T>(settingName).Value = settingValue;
            }
        }

        /// <summary>
        /// Takes the text after the last '/' and cuts it at the first '['. "html/body/p[2]" gives
        /// "p", a bare "p" gives "p", and null gives an empty string.
        /// </summary>
        public static String ParseXPathForElementName(String xpath)
        {
            if (xpath == null)
                return String.Empty;

            int index = xpath.LastIndexOf('/') + 1;
            String element = xpath.Substring(index);
            int parenIndex = element.IndexOf('[');
            if (parenIndex != -1)
                element = element.Remove(parenIndex);
            return element;
        }

        /// <summary>
        /// With a null XPath, the name becomes the whole XPath. Otherwise everything up to and
        /// including the last '/' is kept, the name is appended, and any predicate from the first
        /// '[' after that point is carried over: ("li", "ul/p[1]") gives "ul/li[1]".
        /// </summary>
        private static String ReplaceElementNameInXPath(String name, String xpath)
        {
            if (xpath == null)
                return name;

            int index = xpath.LastIndexOf('/') + 1;
            String baseXPath = xpath.Substring(0, index) + name;
            int parenIndex = xpath.IndexOf('[', index);
            if (parenIndex >= 0)
                baseXPath += xpath.Substring(parenIndex);
            return baseXPath;
        }
    }
}
