/*
 * Holds the fonts, colours and visibility flags of a hit list display, plus a tree of display
 * fields per termbase, and moves them between memory, an XML string and a named user settings
 * group. Serialise builds a HitListSettings root holding Font and Flag elements, and optionally
 * TermbaseFields elements, and DeSerialise reads the same shape back. Both work through the shared
 * _serial document, so the private helpers are valid only after one of them has replaced it.
 * StoreToUserSettings writes the escaped XML plus one "Display Fields for <name>" entry per
 * termbase, and the load methods read these back and pass each restored tree to
 * FieldHandler.RestoreStatus. The static factories load the stored values, then attach the field
 * tree collected from the termbases, then reapply the stored field choices. That order is needed
 * because a new instance has no DisplayFields when LoadFromUserSettings runs.
 */
using System;
using Garletor.MultiTerm.Client.UI.HitList;
using System.Linq;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Garletor.Core.Settings;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    /// <summary>
    /// The settings group and bundle are resolved lazily, so SettingsGroupName and SetUserSettings
    /// must be set before Preferences is first read; after that the cached group stays in use even
    /// if either changes.
    /// </summary>
    public class HitListSettings : IHitListSettings
    {
        /// <summary>
        /// Used both as the key of the main setting inside the group and as the XML root element
        /// name.
        /// </summary>
        private const string HIT_LIST_SETTINGS = "HitListSettings";
        public const string DefaultSettingsGroupName = "HitList Settings";
        private XmlDocument _serial;
        private ISettingsGroup _preferences;
        private ISettingsBundle _userSettings;

        public HitListSettings()
        {
            SettingsGroupName = DefaultSettingsGroupName;
        }

        private ISettingsGroup Preferences
        {
            // Cached on first access; a later change to SettingsGroupName or to the bundle does
            // not refresh it.
            get { return _preferences ?? (_preferences = UserSettings.GetSettingsGroup(SettingsGroupName)); }
        }

        protected ISettingsBundle UserSettings
        {
            // Falls back to the global user settings bundle when none has been injected through
            // SetUserSettings.
            get { return _userSettings ?? (_userSettings = GlobalServices.UserSettingsService.UserSettings); }
            private set { _userSettings = value; }
        }

        /// <summary>
        /// Set by LoadFromUserSettings: true only when a stored hit list XML string was found in
        /// the group.
        /// </summary>
        public bool UserSettingsFoundOnDisk { get; set; }

        public void SetUserSettings(ISettingsBundle userSettings)
        {
            UserSettings = userSettings;
        }

        public string SettingsGroupName { get; set; }

        #region IHitListSettings Members

        public Font TermFont { get; set; } = new Font("Arial", 8, FontStyle.Regular);
        public Font TermbaseFont { get; set; } = new Font("Arial", 8, FontStyle.Regular);
        public Font FieldFont { get; set; } = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);
        public Font TranslationFont { get; set; } = new Font("Arial", 8, FontStyle.Regular);

        /// <summary>
        /// Compares Font.Height and replaces the candidate only on a strictly larger height, so
        /// ties keep the earlier font in the order Term, Termbase, Field, Translation. Example:
        /// Term and Field both 14 high gives TermFont. Translation is considered only when
        /// ShowTranslation is on.
        /// </summary>
        public Font LargestFont
        {
            get
            {
                var largestFont = TermFont;

                if (TermbaseFont.Height > largestFont.Height)
                    largestFont = TermbaseFont;

                if (FieldFont.Height > largestFont.Height)
                    largestFont = FieldFont;

                if (ShowTranslation && TranslationFont.Height > largestFont.Height)
                    largestFont = TranslationFont;

                return largestFont;
            }
        }

        public Color TermColor { get; set; } = Color.FromArgb(-16744448);
        public Color TermbaseColor { get; set; } = Color.FromArgb(-8355712);
        public Color FieldColor { get; set; } = Color.FromArgb(-4144960);
        public Color TranslationColor { get; set; } = Color.FromArgb(-16777088);

        public bool ExpandFields { get; set; } = true;

        public bool ShowPlusMinus { get; set; }
        public bool ShowTranslation { get; set; }
        public bool ShowTranslationFields { get; set; }
        public bool ShowTermFields { get; set; } = true;
        public bool ShowTermbase { get; set; } = true;
        public bool ShowLanguage { get; set; }

        public bool CompactFields { get; set; } = true;

        public XmlDocument DisplayFields { get; set; }

        /// <summary>
        /// Copies every display value; fonts are assigned by reference. DisplayFields always
        /// becomes a new document, filled from other's InnerXml when that is non-empty, so later
        /// edits to the tree do not reach other.
        /// </summary>
        public void Set(IHitListSettings other)
        {
            SettingsGroupName = other.SettingsGroupName;
            TermFont = other.TermFont;
            TermbaseFont = other.TermbaseFont;
            FieldFont = other.FieldFont;
            TranslationFont = other.TranslationFont;
            TermColor = other.TermColor;
            TermbaseColor = other.TermbaseColor;
            FieldColor = other.FieldColor;
            TranslationColor = other.TranslationColor;
            ExpandFields = other.ExpandFields;
            ShowPlusMinus = other.ShowPlusMinus;
            ShowTranslation = other.ShowTranslation;
            ShowTranslationFields = other.ShowTranslationFields;
            ShowTermFields = other.ShowTermFields;
            ShowTermbase = other.ShowTermbase;
            ShowLanguage = other.ShowLanguage;
            CompactFields = other.CompactFields;
            DisplayFields = new XmlDocument();
            if (!string.IsNullOrEmpty(other.DisplayFields?.InnerXml))
            {
                DisplayFields.InnerXml = other.DisplayFields?.InnerXml;
            }

            // Only another HitListSettings exposes Preferences; the stored field choices are read
            // from other's settings group, not this one's. For other IHitListSettings
            // implementations the copied tree keeps whatever state its XML carried.
            if (other.DisplayFields?.FirstChild != null)
            {
                var dispFields = other as HitListSettings;
                if (dispFields != null) LoadDisplayFieldSettings(DisplayFields.FirstChild?.ChildNodes, dispFields.Preferences);
            }

        }

        /// <summary>
        /// The clone shares this instance's settings bundle; Set also copies SettingsGroupName, so
        /// the clone resolves the same group when it first reads Preferences.
        /// </summary>
        public IHitListSettings Clone()
        {
            IHitListSettings clone = new HitListSettings();
            clone.SetUserSettings(UserSettings);
            clone.Set(this);
            return clone;
        }

        /// <summary>
        /// Serialise(false) keeps the field trees out of the main string; they are stored under one
        /// key per termbase instead, with the localised Source/Target index names turned back into
        /// the fixed words. Ends with a call to Stop on the global user settings service.
        /// </summary>
        public void StoreToUserSettings()
        {
            Serialise(false);

            Preferences.GetSetting<string>(HIT_LIST_SETTINGS).Value = GuiSettings.EscapeXml(_serial.InnerXml);

            if (DisplayFields != null)
            {
                // Store the found termbase display fields
                foreach (XmlNode node in DisplayFields.FirstChild.ChildNodes)
                {
                    // The key is built from the termbase name, so two termbase nodes with the same
                    // name write to the same entry and the later one wins.
                    Preferences.GetSetting<string>("Display Fields for " + node.Attributes["name"].Value).Value = UnLocaliseIndices(node);
                }
            }

            GlobalServices.UserSettingsService.Stop();
        }

        /// <summary>
        /// When no stored string exists, the current property values are kept and only
        /// UserSettingsFoundOnDisk is cleared. Stored field choices are then applied if
        /// DisplayFields is already set.
        /// </summary>
        public void LoadFromUserSettings()
        {
            string xml = null;
            GuiSettings.SafeGet(Preferences, HIT_LIST_SETTINGS, ref xml);

            if (xml != null)
            {
                xml = GuiSettings.RestoreEscapedXml(xml);
                // DeSerialise runs before the flag is set, so a parse exception leaves
                // UserSettingsFoundOnDisk at its previous value.
                DeSerialise(xml);
                UserSettingsFoundOnDisk = true;
            }
            else
                UserSettingsFoundOnDisk = false;

            LoadDisplayFieldSettings();
        }

        /// <summary>
        /// Does nothing until DisplayFields has been assigned, for example by the factories below.
        /// </summary>
        public void LoadDisplayFieldSettings()
        {
            if (DisplayFields == null)
            {
                return;
            }

            var termbaseNodes = DisplayFields.FirstChild?.ChildNodes;
            LoadDisplayFieldSettings(termbaseNodes, Preferences);
        }

        /// <summary>
        /// For each termbase node, looks up its stored entry, wraps the unescaped text in a
        /// Fields/Termbase element named after the termbase, renames Source/Target to their
        /// localised forms and passes the result to FieldHandler.RestoreStatus with the live node.
        /// Termbases without a stored entry are left untouched.
        /// </summary>
        private static void LoadDisplayFieldSettings(XmlNodeList nodeList, ISettingsGroup settingsGroup)
        {
            if (nodeList == null)
            {
                return;
            }

            // Get the found termbase display fields
            foreach (XmlNode node in nodeList)
            {
                var name = node.Attributes["name"].Value;
                string restorePermissions = null;
                GuiSettings.SafeGet(settingsGroup, "Display Fields for " + name, ref restorePermissions);

                if (restorePermissions != null) // if there is a restore string saved against the name...
                {
                    // restore it
                    string badXml = GuiSettings.RestoreEscapedXml(restorePermissions);

                    // SecurityElement.Escape makes the name fit inside the quoted attribute, e.g.
                    // A&B becomes A&amp;B.
                    badXml = "<Fields><Termbase name=\"" + SecurityElement.Escape(name) +
                             "\">" + badXml + "</Termbase></Fields>";

                    var badDoc = new XmlDocument();
                    badDoc.LoadXml(badXml);

                    // The stored text holds the fixed words Source and Target (see
                    // UnLocaliseIndices), so they are switched back to the resource strings before
                    // being matched against the live tree.
                    badDoc = LocaliseIndices(badDoc);

                    FieldHandler.RestoreStatus(badDoc, name, node);
                }
            }
        }

        /// <summary>
        /// Works on a clone so the live tree keeps its localised index names. For each of the two
        /// languages it renames the Index element found by the query to the fixed word.
        /// </summary>
        private string UnLocaliseIndices(XmlNode termbaseNode)
        {
            // replaces the localised forms of Source and Target with 'Source' and 'Target'
            XmlNode clone = termbaseNode.Clone();
            var search = ResourceLibrary.GetString("Source");
            XmlNode index = clone.SelectSingleNode("//Index[@name='" + search + "']");
            index.Attributes["name"].Value = "Source";

            search = ResourceLibrary.GetString("Target");
            index = clone.SelectSingleNode("//Index[@name='" + search + "']");
            index.Attributes["name"].Value = "Target";

            // Returns only the escaped children of the termbase node; LoadDisplayFieldSettings
            // adds the Fields/Termbase wrapper back.
            return GuiSettings.EscapeXml(clone.InnerXml);
        }

        /// <summary>
        /// Edits the given document in place and returns that same instance.
        /// </summary>
        private static XmlDocument LocaliseIndices(XmlDocument permissions)
        {
            // replaces 'Source' and 'Target' with their localised forms
            var search = ResourceLibrary.GetString("Source");
            XmlNode index = permissions.SelectSingleNode("//Index[@name='Source']");
            index.Attributes["name"].Value = search;

            search = ResourceLibrary.GetString("Target");
            index = permissions.SelectSingleNode("//Index[@name='Target']");
            index.Attributes["name"].Value = search;
            return permissions;
        }

        #endregion

        #region - serialisation -

        /// <summary>
        /// Replaces _serial on every call and returns it as text. includeFields adds one
        /// TermbaseFields element per termbase, but only when DisplayFields is set;
        /// StoreToUserSettings passes false, while the dialog's file save passes true.
        /// </summary>
        public string Serialise(bool includeFields)
        {
            _serial = new XmlDocument();
            XmlNode root = _serial.CreateElement(HIT_LIST_SETTINGS);
            _serial.AppendChild(root);

            // DeSerialise finds each element by its name attribute, so the order of elements here
            // does not matter to the reader.
            SerialiseFontSettings(TranslationColor, TranslationFont, "Translation");
            SerialiseFontSettings(TermColor, TermFont, "Term");
            SerialiseFontSettings(TermbaseColor, TermbaseFont, "Termbase");
            SerialiseFontSettings(FieldColor, FieldFont, "Field");

            SerialiseFlag("ExpandFields", ExpandFields);
            SerialiseFlag("ShowPlusMinus", ShowPlusMinus);
            SerialiseFlag("ShowTranslation", ShowTranslation);
            SerialiseFlag("ShowTranslationFields", ShowTranslationFields);
            SerialiseFlag("ShowTermFields", ShowTermFields);
            SerialiseFlag("ShowLanguage", ShowLanguage);
            SerialiseFlag("ShowTermbase", ShowTermbase);
            SerialiseFlag("CompactFields", CompactFields);

            if (includeFields && DisplayFields != null)
            {
                foreach (XmlNode termbaseNode in DisplayFields.FirstChild.ChildNodes)
                {
                    SerialiseTermbaseFields(termbaseNode);
                }
            }


            var sb = new StringBuilder();
            // Saving to a StringWriter gives the whole document as a string without touching disk.
            using (var sw = new StringWriter(sb)) _serial.Save(sw);
            return sb.ToString();
        }

        /// <summary>
        /// Colour is written as a signed ARGB integer, size in invariant culture (8.25 stays "8.25"
        /// whatever the locale), and style as the integer of its flags, e.g. Bold|Italic gives 3.
        /// </summary>
        private void SerialiseFontSettings(Color colour, Font font, string name)
        {
            // The root element is child 0 because Serialise appends it first to the fresh
            // document.
            XmlNode root = _serial.ChildNodes[0];
            XmlNode node = _serial.CreateElement("Font");
            AddAttribute(node, "name", name);
            AddAttribute(node, "colour", colour.ToArgb().ToString());
            AddAttribute(node, "font", font.FontFamily.Name);
            AddAttribute(node, "size", font.Size.ToString(CultureInfo.InvariantCulture));
            AddAttribute(node, "style", ((int)font.Style).ToString());

            root.AppendChild(node);
        }

        private void SerialiseFlag(string name, bool value)
        {
            XmlNode root = _serial.ChildNodes[0];
            XmlNode node = _serial.CreateElement("Flag");
            AddAttribute(node, "name", name);
            // bool.ToString yields "True" or "False", which DeSerialiseFlag reads back with
            // bool.Parse.
            AddAttribute(node, "value", value.ToString());

            root.AppendChild(node);
        }

        private void SerialiseTermbaseFields(XmlNode termbaseNode)
        {
            XmlNode root = _serial.ChildNodes[0];
            XmlNode node = _serial.CreateElement("TermbaseFields");
            AddAttribute(node, "name", termbaseNode.Attributes["name"].Value);
            // Only the children are copied; the termbase name travels as an attribute and
            // DeSerialiseDisplayFieldSettings rebuilds the wrapper around them.
            node.InnerXml = termbaseNode.InnerXml;

            root.AppendChild(node);
        }

        /// <summary>
        /// Attributes are created from _serial, so the target node must belong to that document.
        /// </summary>
        private void AddAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute attr = _serial.CreateAttribute(name);
            attr.Value = value;
            node.Attributes.Append(attr);
        }

        #endregion

        #region - deserialisation -

        /// <summary>
        /// LoadXml throws on malformed XML before any property is touched. A missing Font element
        /// keeps the current font and colour, but a missing Flag element sets that flag to false
        /// rather than to its initial value.
        /// </summary>
        public void DeSerialise(string xml)
        {
            _serial = new XmlDocument();
            _serial.LoadXml(xml);

            (TranslationColor, TranslationFont) = DeserializeColorAndFont("Translation", TranslationColor, TranslationFont);
            (TermColor, TermFont) = DeserializeColorAndFont("Term", TermColor, TermFont);
            (TermbaseColor, TermbaseFont) = DeserializeColorAndFont("Termbase", TermbaseColor, TermbaseFont);
            (FieldColor, FieldFont) = DeserializeColorAndFont("Field", FieldColor, FieldFont);

            ExpandFields = DeSerialiseFlag("ExpandFields");
            ShowPlusMinus = DeSerialiseFlag("ShowPlusMinus");
            ShowTranslation = DeSerialiseFlag("ShowTranslation");
            ShowTranslationFields = DeSerialiseFlag("ShowTranslationFields");
            ShowTermFields = DeSerialiseFlag("ShowTermFields");
            ShowLanguage = DeSerialiseFlag("ShowLanguage");
            ShowTermbase = DeSerialiseFlag("ShowTermbase");
            CompactFields = DeSerialiseFlag("CompactFields");

            DeSerialiseDisplayFieldSettings();
        }

        private (Color color, Font font) DeserializeColorAndFont(string name, Color fallback, Font fallbackFont)
        {
            // The name is escaped and quoted so it forms a valid XPath string literal.
            XmlElement node = (XmlElement)_serial.SelectSingleNode("//Font[@name=\"" + SecurityElement.Escape(name) + "\"]");
            // A missing element keeps the colour and font passed in.
            if (null == node)
            {
                return (fallback, fallbackFont);
            }

            // Reverses ToArgb from SerialiseFontSettings; a non-numeric value makes
            // Convert.ToInt32 throw.
            int colourValue = Convert.ToInt32(node.Attributes["colour"].Value);
            Color color = Color.FromArgb(colourValue);
            Font font = DeserializeFont(node);

            return (color, font);
        }

        /// <summary>
        /// The font, size and style attributes must all be present, since each is read through
        /// Attributes[...].Value.
        /// </summary>
        private static Font DeserializeFont(XmlNode node)
        {
            string fontFamilyName = node.Attributes["font"].Value;
            float fontSize = DeserializeSizeValue(node.Attributes["size"].Value);
            int fontStyle = Convert.ToInt32(node.Attributes["style"].Value);

            return new Font(fontFamilyName, fontSize, (FontStyle)fontStyle);
        }

        /// <summary>
        /// The decimal separator is a locale-sensitive value. This method ensures that
        /// the deserialized value uses the correct separator (the one that is defined as
        /// the ".NET invariant format")
        /// </summary>
        private static float DeserializeSizeValue(string value)
        {
            // Every character that is not a digit becomes '.', so "8,25" written under a comma
            // locale turns into "8.25" and parses to 8.25.
            var sb = new StringBuilder(value.Length);
            for (var index = 0; index < value.Length; index++)
            {
                var c = value[index];
                sb.Append(char.IsDigit(c) ? c : '.');
            }

            // Only a decimal point is allowed, with no sign, thousands separator or surrounding
            // white space.
            return float.Parse(sb.ToString(), NumberStyles.AllowDecimalPoint,
                NumberFormatInfo.InvariantInfo);
        }

        private bool DeSerialiseFlag(string name)
        {
            XmlElement node = (XmlElement)_serial.SelectSingleNode("//Flag[@name=\"" + SecurityElement.Escape(name) + "\"]");
            // An absent flag reads as false; bool.Parse ignores case and throws FormatException
            // for any other text.
            if (null == node) return false;
            string value = node.Attributes["value"].Value;

            return bool.Parse(value);
        }

        /// <summary>
        /// Needs _serial to be already loaded, as DeSerialise does before calling it. Each termbase
        /// in DisplayFields is matched by name to a TermbaseFields element and the saved tree is
        /// passed to RestoreStatus as it is, without the Source/Target renaming done by
        /// LoadDisplayFieldSettings.
        /// </summary>
        public void DeSerialiseDisplayFieldSettings()
        {
            if (DisplayFields?.FirstChild == null)
            {
                return;
            }
            foreach (XmlNode node in DisplayFields.FirstChild.ChildNodes)
            {
                string termbaseName = node.Attributes["name"].Value;
                XmlNode fieldsNode = _serial.SelectSingleNode("//TermbaseFields[@name=\"" + SecurityElement.Escape(termbaseName) + "\"]");
                if (fieldsNode != null)
                {
                    XmlDocument badDoc;
                    string fieldsXml = fieldsNode.InnerXml;
                    fieldsXml = "<Fields><Termbase name=\"" + SecurityElement.Escape(termbaseName) +
                            "\">" + fieldsXml + "</Termbase></Fields>";
                    badDoc = new XmlDocument();
                    badDoc.LoadXml(fieldsXml);
                    FieldHandler.RestoreStatus(badDoc, termbaseName, node);
                }
            }
        }
        #endregion
        /// <summary>
        /// A null group name keeps the default group and a null bundle falls back to the global
        /// service. Both must be applied before LoadFromUserSettings, which resolves Preferences
        /// for good.
        /// </summary>
        public static IHitListSettings CreateFromTermbases(IEnumerable<ITerminologyProvider> termbases, ISettingsBundle userSettings, string settingsGroupName)
        {
            IHitListSettings settings = new HitListSettings();

            if (settingsGroupName != null)
                settings.SettingsGroupName = settingsGroupName;

            if (userSettings != null)
                settings.SetUserSettings(userSettings);

            settings.LoadFromUserSettings();

            // Assigned after loading, which replaces any earlier tree, so LoadDisplayFieldSettings
            // must run again to apply the stored choices to it.
            settings.DisplayFields = FieldHandler.CollectAllFields(termbases);

            settings.LoadDisplayFieldSettings();

            return settings;
        }

        /// <summary>
        /// The user's hit list settings, with the display fields of the connector's open termbases.
        /// </summary>
        public static IHitListSettings CreateFromConnector(ITermbaseConnector connector)
        {
            // Uses the default group name and the global bundle.
            IHitListSettings settings = new HitListSettings();
            settings.LoadFromUserSettings();
            settings.DisplayFields = FieldHandler.CollectAllFields(connector);
            settings.LoadDisplayFieldSettings();
            return settings;
        }

        public static IHitListSettings CreateFromTermbases(IEnumerable<ITerminologyProvider> termbases, string settingsGroupName)
        {
            // Passes a null bundle, so the global user settings service supplies it.
            return CreateFromTermbases(termbases, null, settingsGroupName);
        }
    }
}
