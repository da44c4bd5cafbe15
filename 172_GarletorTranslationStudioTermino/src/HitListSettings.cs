/*
 * Holds the fonts, colours and view flags of a terminology hit list, plus a DisplayFields XML
 * document listing each termbase's fields, and moves them between memory, a user settings group
 * and XML text. StoreToUserSettings serialises the flags and fonts into one escaped setting. It
 * also writes each termbase's field choices to its own "Display Fields for" setting, with the
 * Source and Target index names made constant. LoadFromUserSettings reverses this and maps those
 * names back to the current localised strings. Serialise and DeSerialise share the _serial
 * document, which each recreates before its helpers append to or query it.
 */
#region Using...
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core;
#endregion

namespace Garletor.TranslationStudio.Terminology
{
	/// <summary>
	/// Implements IHitListSettings. A new instance starts with the defaults below and the group
	/// name DefaultSettingsGroupName, with no DisplayFields and with ShowPlusMinus and ShowLanguage
	/// false.
	/// </summary>
	public class HitListSettings : IHitListSettings
	{
		public const string DefaultSettingsGroupName = @"HitList Settings";

		/// <summary>
		/// Names both the root element written by Serialise and the setting in the preferences
		/// group that holds the escaped result.
		/// </summary>
		private const string HIT_LIST_SETTINGS = "HitListSettings";
		/// <summary>
		/// Working document shared by Serialise, DeSerialise and their helpers; it is replaced on
		/// every call, so the helpers must run only after one of those two has created it.
		/// </summary>
		private XmlDocument _serial;

	    private ISettingsGroup _preferences;
	    private ISettingsBundle _userSettings;

	    public HitListSettings()
        {
            SettingsGroupName = DefaultSettingsGroupName;
        }

	    #region IHitListSettings Members

        #region Font settings
        /// <summary>
        /// These defaults stay until DeSerialise or Set replaces them.
        /// </summary>
        public Font TermFont { get; set; } = new Font("Arial", 8, FontStyle.Regular);

        public Font TermbaseFont { get; set; } = new Font("Arial", 8, FontStyle.Regular);

        public Font FieldFont { get; set; } = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);

        public Font TranslationFont { get; set; } = new Font("Arial", 8, FontStyle.Regular);
	    #endregion

        #region Color settings
        public Color TermColor { get; set; } = Color.FromArgb(-16744448);

        public Color TermbaseColor { get; set; } = Color.FromArgb(-8355712);

        public Color FieldColor { get; set; } = Color.FromArgb(-4144960);

        public Color TranslationColor { get; set; } = Color.FromArgb(-16777088);
        #endregion

        #region View settings
        public bool ExpandFields { get; set; } = true;

        public bool ShowTranslation { get; set; } = true;

        public bool ShowTranslationFields { get; set; } = true;

        public bool ShowTermFields { get; set; } = true;

        public bool ShowTermbase { get; set; } = true;

        public bool CompactFields { get; set; } = true;
        #endregion

        /// <summary>
        /// Resolved from UserSettings on first use and then cached, so later changes to
        /// SettingsGroupName or to the bundle do not move an already resolved group.
        /// </summary>
        private ISettingsGroup Preferences => _preferences ??= UserSettings.GetSettingsGroup(SettingsGroupName);

	    protected ISettingsBundle UserSettings
	    {
	        // Falls back to the global user settings service's bundle when SetUserSettings has not
	        // supplied one.
	        get => _userSettings ??= GlobalServices.UserSettingsService.UserSettings;

	        private set => _userSettings = value;
	    }

        /// <summary>
        /// Set by LoadFromUserSettings: true when the main hit list setting existed, false
        /// otherwise.
        /// </summary>
        public bool UserSettingsFoundOnDisk { get; set; }

        public void SetUserSettings(ISettingsBundle userSettings)
        {
            UserSettings = userSettings;
        }

        /// <summary>
        /// Chooses which preferences group is used; it must be set before Preferences is first
        /// read, because the group is cached.
        /// </summary>
        public string SettingsGroupName { get; set; }

        /// <summary>
        /// Picks the font with the greatest Height; ties keep the earlier one in the order Term,
        /// Termbase, Field, Translation. The translation font counts only while ShowTranslation is
        /// true. For example, if only FieldFont is taller than TermFont, FieldFont is returned.
        /// </summary>
        public Font LargestFont
        {
            get
            {
                Font ret = TermFont;
                if (TermbaseFont.Height > ret.Height) { ret = TermbaseFont; }
                if (FieldFont.Height > ret.Height) { ret = FieldFont; }
                if (ShowTranslation && TranslationFont.Height > ret.Height) { ret = TranslationFont; }
                return ret;
            }
        }

        public bool ShowPlusMinus { get; set; }
		
        public bool ShowLanguage { get; set; }
        public XmlDocument DisplayFields { get; set; }

        /// <summary>
        /// Copies every property from other; fonts are assigned by reference. DisplayFields becomes
        /// a new document filled from other's InnerXml, or left empty when other has none.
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
                DisplayFields.InnerXml = other.DisplayFields.InnerXml;
            }

            // Field choices are reapplied from other's settings group only when other is this
            // concrete type, since Preferences is private; the copied document's termbase nodes
            // receive them.
            if (other.DisplayFields?.FirstChild != null && other is HitListSettings otherHitListSettings)
            {
                LoadDisplayFieldSettings(DisplayFields.FirstChild?.ChildNodes, otherHitListSettings.Preferences);
            }
        }

        /// <summary>
        /// SetUserSettings runs before Set so the clone shares this bundle. Preferences is not read
        /// until after Set has copied SettingsGroupName, so the clone's group resolves with the
        /// copied name.
        /// </summary>
        public IHitListSettings Clone()
        {
            IHitListSettings instance = new HitListSettings();

            instance.SetUserSettings(UserSettings);
            instance.Set(this);

            return instance;
        }

        /// <summary>
        /// Writes the hit list settings as one escaped string without field data, then one setting
        /// per termbase keyed by its name attribute, and finally calls Stop on the user settings
        /// service.
        /// </summary>
        public void StoreToUserSettings()
        {
            Serialise(false);
            Preferences.GetSetting<string>(HIT_LIST_SETTINGS).Value =
                HitListSettingsPersistenceWrapper.EscapeXml(_serial.InnerXml);
            if (DisplayFields != null)
            {
                if (DisplayFields.FirstChild?.ChildNodes != null)
                {
                    foreach (XmlNode database in DisplayFields.FirstChild.ChildNodes)
                    {
                        // replace the localised names with the constant one so they are consistent
                        // across different Studio versions
                        string value = UnLocaliseIndices(database);
                        // Each termbase node is expected to carry a name attribute; this key is
                        // the same one LoadDisplayFieldSettings reads.
                        Preferences.GetSetting<string>("Display Fields for " + database.Attributes["name"].Value).Value = value;
                    }
                }
            }

            GlobalServices.UserSettingsService.Stop();
        }

        /// <summary>
        /// When the setting is absent the current values stay and UserSettingsFoundOnDisk becomes
        /// false. Field choices are then applied to whatever DisplayFields holds at that moment.
        /// </summary>
        public void LoadFromUserSettings()
        {
            string value = null;
            HitListSettingsPersistenceWrapper.SafeGet<string>(Preferences, HIT_LIST_SETTINGS, ref value);
	        if (value != null)
	        {
		        string xml = HitListSettingsPersistenceWrapper.RestoreEscapedXml(value);
		        DeSerialise(xml);

		        UserSettingsFoundOnDisk = true;
	        }
	        else
	        {
		        UserSettingsFoundOnDisk = false;
	        }

            LoadDisplayFieldSettings();
        }
        public void LoadDisplayFieldSettings()
        {
            if (DisplayFields == null)
                return;

            // A DisplayFields document without a root element has nothing to load.
            XmlNodeList nodeList = DisplayFields.FirstChild?.ChildNodes;
            LoadDisplayFieldSettings(nodeList, Preferences);
        }

        /// <summary>
        /// Shared by the instance overload and by Set, which passes another instance's group.
        /// Termbases with no stored setting keep their current field state.
        /// </summary>
        private static void LoadDisplayFieldSettings(XmlNodeList nodeList, ISettingsGroup settingsGroup)
        {
            if (nodeList == null)
                return;

            foreach (XmlNode termbaseNode in nodeList)
            {
                string name = termbaseNode.Attributes["name"].Value;
                string fieldSettingValue = null;

                HitListSettingsPersistenceWrapper.SafeGet<string>(settingsGroup,
                                                                  "Display Fields for " + name,
                                                                  ref fieldSettingValue);
                if (fieldSettingValue != null)
                {
                    string fieldSettingValueUnescaped = HitListSettingsPersistenceWrapper.RestoreEscapedXml(fieldSettingValue);

                    // The stored value is only the termbase node's inner XML, so it is wrapped
                    // back into Fields/Termbase. The name is escaped, e.g. A"B becomes A&quot;B,
                    // so it cannot break the attribute.
                    fieldSettingValueUnescaped = "<Fields><Termbase name=\"" + 
                        System.Security.SecurityElement.Escape(name) + "\">" + fieldSettingValueUnescaped + "</Termbase></Fields>";

                    var permissions = new XmlDocument();
                    permissions.LoadXml(fieldSettingValueUnescaped);

                    // Stored values use the constant names Source and Target, so they are turned
                    // back into the current localised index names before RestoreStatus matches
                    // them against termbaseNode.
                    permissions = LocaliseIndices(permissions);

                    FieldHandler.RestoreStatus(permissions, name, termbaseNode);
                }
            }
        }

        /// <summary>
        /// Works on a clone so the live DisplayFields keeps its localised names. The Index named
        /// with the localised source string becomes Source, and the target one becomes Target. The
        /// inner XML is then escaped for storage.
        /// </summary>
        string UnLocaliseIndices(XmlNode termbaseNode)
        {
            XmlNode tbCopy = termbaseNode.Clone();

            // replace the localised names with the constant one so they are consistent
            // across different Studio versions
            string find = StringResources.Source;
            XmlNode indexNode = tbCopy.SelectSingleNode("//Index[@name='" + find + "']");
            indexNode.Attributes["name"].Value = "Source";

            find = StringResources.Target;
            indexNode = tbCopy.SelectSingleNode("//Index[@name='" + find + "']");
            indexNode.Attributes["name"].Value = "Target";

            return HitListSettingsPersistenceWrapper.EscapeXml(tbCopy.InnerXml);
        }

        /// <summary>
        /// Inverse of UnLocaliseIndices: renames the Index elements Source and Target to the
        /// current localised strings, changing the given document in place and returning it.
        /// </summary>
        static XmlDocument LocaliseIndices(XmlDocument permissions)
        {
            string find = StringResources.Source;
            XmlNode indexNode = permissions.SelectSingleNode("//Index[@name='Source']");
            indexNode.Attributes["name"].Value = find;

            find = StringResources.Target;
            indexNode = permissions.SelectSingleNode("//Index[@name='Target']");
            indexNode.Attributes["name"].Value = find;

            return permissions;
        }
        #endregion

        #region Serialisation

        /// <summary>
        /// Builds a HitListSettings root with four Font elements and eight Flag elements, plus one
        /// TermbaseFields element per termbase when includeFields is true, and returns the document
        /// as text. _serial keeps the result for StoreToUserSettings.
        /// </summary>
        public string Serialise(bool includeFields)
        {
            _serial = new XmlDocument();
            // The root is the document's first and only child, which each helper fetches as
            // ChildNodes[0].
            XmlNode settingsNode = _serial.CreateElement(HIT_LIST_SETTINGS);
            _serial.AppendChild(settingsNode);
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

            // if used from the dialog we don't want the fields
            if (includeFields)
            {
                if (DisplayFields?.FirstChild != null)
                {
                    foreach (XmlNode termbaseNode in DisplayFields.FirstChild.ChildNodes)
                    {
                        SerialiseTermbaseFields(termbaseNode);
                    }
                }
            }

            var sb = new StringBuilder();
            var sw = new StringWriter(sb);
            _serial.Save(sw);
            sw.Close();

            return sb.ToString();
        }

        private void SerialiseFontSettings(Color colour, Font font, string name)
        {
            XmlNode settingsNode = _serial.ChildNodes[0];
            XmlNode fontNode = _serial.CreateElement("Font");
            AddAttribute(fontNode, "name", name);
            // Colour is written as a signed ARGB integer, size in invariant culture and style as
            // the integer of the FontStyle flags, so Bold with Italic gives 3.
            AddAttribute(fontNode, "colour", colour.ToArgb().ToString());
            AddAttribute(fontNode, "font", font.FontFamily.Name);
            AddAttribute(fontNode, "size", font.Size.ToString(CultureInfo.InvariantCulture));
            var styleAsInt = (int)font.Style;
            AddAttribute(fontNode, "style", styleAsInt.ToString());
            settingsNode.AppendChild(fontNode);
        }

        private void SerialiseFlag(string name, bool value)
        {
            XmlNode settingsNode = _serial.ChildNodes[0];
            XmlNode flagNode = _serial.CreateElement("Flag");
            AddAttribute(flagNode, "name", name);
            // bool.ToString gives True or False, which DeSerialiseFlag reads back with
            // Boolean.Parse.
            AddAttribute(flagNode, "value", value.ToString());
            settingsNode.AppendChild(flagNode);
        }

        /// <summary>
        /// Copies the termbase node's inner XML unchanged, so the localised index names are kept,
        /// unlike the per-termbase user settings.
        /// </summary>
        private void SerialiseTermbaseFields(XmlNode termbaseNode)
        {
            XmlNode settingsNode = _serial.ChildNodes[0];
            XmlNode fieldsNode = _serial.CreateElement("TermbaseFields");
            AddAttribute(fieldsNode, "name", termbaseNode.Attributes["name"].Value);
            fieldsNode.InnerXml = termbaseNode.InnerXml;
            settingsNode.AppendChild(fieldsNode);
        }

        private void AddAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute child = _serial.CreateAttribute(name);
            child.Value = value;
            node.Attributes.Append(child);
        }

        /// <summary>
        /// Replaces _serial with the given XML and reads each group back. Fonts and colours missing
        /// from it keep their current values, flags missing from it become false, and field choices
        /// apply only to termbases already in DisplayFields.
        /// </summary>
        public void DeSerialise(string xml)
        {
            _serial = new XmlDocument();
            _serial.LoadXml(xml);

            (TranslationColor, TranslationFont) =
                DeserializeColorAndFont("Translation", TranslationColor, TranslationFont);
            (TermColor, TermFont) = 
                DeserializeColorAndFont("Term", TermColor, TermFont);
            (TermbaseColor, TermbaseFont) = 
                DeserializeColorAndFont("Termbase", TermbaseColor, TermbaseFont);
            (FieldColor, FieldFont) = 
                DeserializeColorAndFont("Field", FieldColor, FieldFont);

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

        /// <summary>
        /// Keeps the current colour and font when no Font element has this name.
        /// </summary>
        private (Color colour, Font font) DeserializeColorAndFont(string name, Color fallback, Font fallbackFont)
        {
            XmlNode node = _serial.SelectSingleNode("//Font[@name=\"" + 
                System.Security.SecurityElement.Escape(name) + "\"]");
            if (node == null)
            {
                return (fallback, fallbackFont);
            }

            string colourValue = node.Attributes["colour"].Value;
            // Reverses the ToArgb written by SerialiseFontSettings, so the colour, alpha included,
            // round-trips.
            int colourAsInt = Convert.ToInt32(colourValue);
            Color colour = Color.FromArgb(colourAsInt);

            Font font = DeserializeFont(node);
            return (colour, font);
        }

        private static Font DeserializeFont(XmlNode node)
        {
            string fontValue = node.Attributes["font"].Value;

            string sizeValue = node.Attributes["size"].Value;
            float size = DeserializeSizeValue(sizeValue);

            string styleValue = node.Attributes["style"].Value;
            int style = Convert.ToInt32(styleValue);
            var font = new Font(fontValue, size, (FontStyle)style);
            return font;
        }

        /// <summary>
        /// Every non-digit character becomes a point before an invariant parse, so a size written
        /// as 8,25 reads as 8.25.
        /// </summary>
        private static float DeserializeSizeValue(string value)
        {
            var sb = new StringBuilder(value.Length);
            // remove any UI chars
            for (int i = 0; i < value.Length; i++)
            {
                if (char.IsDigit(value[i]))
                {
                    sb.Append(value[i]);
                }
                else
                {
                    sb.Append(".");
                }
            }

            return float.Parse(sb.ToString(), NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
        }

        private bool DeSerialiseFlag(string name)
        {
            XmlNode node = _serial.SelectSingleNode("//Flag[@name=\"" + 
                System.Security.SecurityElement.Escape(name) + "\"]");
            // An absent Flag element yields false rather than the property's initial default.
            return node != null && Boolean.Parse(node.Attributes["value"].Value);
        }

        /// <summary>
        /// Applies only to termbases already in DisplayFields. Stored TermbaseFields for other
        /// termbases are ignored, and nothing happens while DisplayFields is null or has no root.
        /// </summary>
        public void DeSerialiseDisplayFieldSettings()
        {
            if (DisplayFields?.FirstChild == null)
                return;

            foreach (XmlNode termbaseNode in DisplayFields.FirstChild.ChildNodes)
            {
                string name = termbaseNode.Attributes["name"].Value;
                XmlNode node = _serial.SelectSingleNode("//TermbaseFields[@name=\"" + 
                    System.Security.SecurityElement.Escape(name) + "\"]");
                if (node != null)
                {
                    string fieldSetting = node.InnerXml;
                    fieldSetting = "<Fields><Termbase name=\"" + 
                        System.Security.SecurityElement.Escape(name) + "\">" + fieldSetting + "</Termbase></Fields>";

                    var permissions = new XmlDocument();
                    permissions.LoadXml(fieldSetting);
                    // No LocaliseIndices step here, because TermbaseFields written by
                    // Serialise(true) already hold the localised index names.
                    FieldHandler.RestoreStatus(permissions, name, termbaseNode);
                }
            }
        }
        #endregion

        /// <summary>
        /// Group name and bundle are applied before LoadFromUserSettings first resolves
        /// Preferences; null arguments keep the default group name and the global bundle. The
        /// stored field choices are then applied to the freshly collected DisplayFields.
        /// </summary>
        public IHitListSettings CreateFromTermbases(IEnumerable<ITerminologyProvider> termbases,
            ISettingsBundle userSettings, string settingsGroupName)
        {
            IHitListSettings res = new HitListSettings();
            if (settingsGroupName != null)
                res.SettingsGroupName = settingsGroupName;
            if (userSettings != null)
                res.SetUserSettings(userSettings);
            // must load settings before display fields otherwise we wipe the field
            // settings!!
            res.LoadFromUserSettings();
            res.DisplayFields = FieldHandler.CollectAllFields(termbases);
            res.LoadDisplayFieldSettings();
            return res;
        }
    }
}
