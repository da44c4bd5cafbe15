/*
 * Turns the hit list's four font settings and eight display options into an XML document and back,
 * and keeps the folders of the import and export file dialogs in the user's settings. Each font
 * becomes a Font element whose name attribute comes from one of two name sets, chosen by the
 * file's extension, and each option becomes a Flag element named after its property. Serialize and
 * Deserialize share only the constant names, so what one writes under a name set the other reads
 * back under the same set. The two dialog folders live in separate settings groups, so saving one
 * never changes the other.
 */
using System;
using System.Globalization;
using System.Xml;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings.Wrappers
{
    /// <summary>
    /// Writes the hit list settings to an XML document (a HitListSettings element with a Font element for each font and
    /// a Flag element for each option) and reads them back, in the program's format or in MultiTerm's, whose fonts are
    /// named otherwise; the file's extension tells which. Remembers the import and export dialogs' folders in the
    /// user's settings.
    /// </summary>
    internal class HitListSettingsPersistenceWrapper
    {
        /// <summary>
        /// Both extensions are compared ignoring case in GetNames; any other extension gives no
        /// name set.
        /// </summary>
        internal const string MultiTermFileExtension = ".xml";
        internal const string DrarovexFileExtension = ".hitlistsettings";
        private const string RootName = "HitListSettings";
        private const string InitialDirectory = "InitialDirectory";
        private const string ImportDialogId = "HitListSettingsImport";
        private const string ExportDialogId = "HitListSettingsExport";

        /// <summary>
        /// The two sets name the same four fonts differently, so a file read with the other set
        /// finds no matching Font element and every font keeps its current value.
        /// </summary>
        private static readonly PersistenceNames MultiTermNames = new PersistenceNames("Termbase", "Term", "Translation", "Field");
        private static readonly PersistenceNames DrarovexNames = new PersistenceNames("TermbaseFont", "SourceFont", "TargetFont", "FieldFont");

        private readonly IUserSettingsService _userSettingsService;
        private readonly IPath _path;

        public HitListSettingsPersistenceWrapper(IUserSettingsService userSettingsService, IPath path)
        {
            _userSettingsService = userSettingsService;
            _path = path;
        }

        /// <summary>
        /// The import and export dialogs use different dialog ids, so each remembers its own
        /// folder.
        /// </summary>
        public string GetInitialImportDirectory() => GetInitialDirectory(ImportDialogId);

        public void SaveInitialImportDirectory(string fileName) => SaveInitialDirectory(ImportDialogId, fileName);

        public string GetInitialExportDirectory() => GetInitialDirectory(ExportDialogId);

        public void SaveInitialExportDirectory(string fileName) => SaveInitialDirectory(ExportDialogId, fileName);

        /// <summary>
        /// The page's values in the format of the extension; false (and no document) for another extension.
        /// </summary>
        public bool Serialize(HitListSettingsViewModel settings, out XmlDocument settingsAsXml, string extension)
        {
            settingsAsXml = null;
            // For example, ".txt" gives null here and the method returns false.
            var names = GetNames(extension);
            if (names == null)
            {
                return false;
            }
            settingsAsXml = new XmlDocument();
            // Deserialize rejects any document whose root doesn't carry this name.
            var root = settingsAsXml.AppendChild(settingsAsXml.CreateElement(RootName));
            AddFont(root, names.TermbaseFont, settings.TermbaseFont);
            AddFont(root, names.SourceFont, settings.SourceFont);
            AddFont(root, names.TargetFont, settings.TargetFont);
            AddFont(root, names.FieldFont, settings.FieldFont);
            // The flag names come from nameof, so renaming one of these properties changes the
            // names written and stops older files from setting that option.
            AddFlag(root, nameof(settings.ShowTermbase), settings.ShowTermbase);
            AddFlag(root, nameof(settings.ShowLanguage), settings.ShowLanguage);
            AddFlag(root, nameof(settings.ShowTranslation), settings.ShowTranslation);
            AddFlag(root, nameof(settings.ExpandFields), settings.ExpandFields);
            AddFlag(root, nameof(settings.CompactFields), settings.CompactFields);
            AddFlag(root, nameof(settings.ShowTermFields), settings.ShowTermFields);
            AddFlag(root, nameof(settings.ShowTranslationFields), settings.ShowTranslationFields);
            AddFlag(root, nameof(settings.ShowPlusMinus), settings.ShowPlusMinus);
            return true;
        }

        /// <summary>
        /// Reads a document of the file's format (the program's for another extension) into the settings; what it lacks
        /// keeps its value. False when the document is not hit list settings.
        /// </summary>
        public bool Deserialize(IHitListSettings settings, XmlDocument settingsAsXml, string fileName)
        {
            // When this check fails, the method returns before any setting is assigned.
            var root = settingsAsXml?.DocumentElement;
            if (root == null || root.Name != RootName)
            {
                return false;
            }
            // An unknown extension, as in "settings.txt", is read with the program's names rather
            // than rejected.
            var names = GetNames(_path.GetExtension(fileName)) ?? DrarovexNames;
            settings.TermbaseFont = ReadFont(root, names.TermbaseFont, settings.TermbaseFont);
            settings.SourceFont = ReadFont(root, names.SourceFont, settings.SourceFont);
            settings.TargetFont = ReadFont(root, names.TargetFont, settings.TargetFont);
            settings.FieldFont = ReadFont(root, names.FieldFont, settings.FieldFont);
            settings.ShowTermbase = ReadFlag(root, nameof(settings.ShowTermbase), settings.ShowTermbase);
            settings.ShowLanguage = ReadFlag(root, nameof(settings.ShowLanguage), settings.ShowLanguage);
            settings.ShowTranslation = ReadFlag(root, nameof(settings.ShowTranslation), settings.ShowTranslation);
            settings.ExpandFields = ReadFlag(root, nameof(settings.ExpandFields), settings.ExpandFields);
            settings.CompactFields = ReadFlag(root, nameof(settings.CompactFields), settings.CompactFields);
            settings.ShowTermFields = ReadFlag(root, nameof(settings.ShowTermFields), settings.ShowTermFields);
            settings.ShowTranslationFields = ReadFlag(root, nameof(settings.ShowTranslationFields), settings.ShowTranslationFields);
            settings.ShowPlusMinus = ReadFlag(root, nameof(settings.ShowPlusMinus), settings.ShowPlusMinus);
            return true;
        }

        private static PersistenceNames GetNames(string extension)
        {
            if (string.Equals(extension, DrarovexFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                return DrarovexNames;
            }
            return string.Equals(extension, MultiTermFileExtension, StringComparison.OrdinalIgnoreCase) ? MultiTermNames : null;
        }

        private static void AddFont(XmlNode root, string name, FontSettings font)
        {
            // Numbers are written in the invariant culture so that ReadFont's invariant parsing
            // reads them back on any locale; a size of 9.5 is always written as "9.5", never
            // "9,5".
            var element = (XmlElement)root.AppendChild(root.OwnerDocument.CreateElement("Font"));
            element.SetAttribute("name", name);
            element.SetAttribute("colour", font.Color.ToString(CultureInfo.InvariantCulture));
            element.SetAttribute("font", font.Name);
            element.SetAttribute("size", font.Size.ToString(CultureInfo.InvariantCulture));
            element.SetAttribute("style", font.Style.ToString(CultureInfo.InvariantCulture));
        }

        private static void AddFlag(XmlNode root, string name, bool value)
        {
            var element = (XmlElement)root.AppendChild(root.OwnerDocument.CreateElement("Flag"));
            element.SetAttribute("name", name);
            // bool.ToString writes "True" or "False", which bool.TryParse in ReadFlag reads back.
            element.SetAttribute("value", value.ToString());
        }

        private static FontSettings ReadFont(XmlElement root, string name, FontSettings current)
        {
            // A missing Font element keeps the current font. A Font element that is present must
            // carry size, style and colour as invariant numbers, because float.Parse and int.Parse
            // throw otherwise. The exception then leaves Deserialize with the earlier settings
            // already assigned.
            if (!(root.SelectSingleNode("Font[@name='" + name + "']") is XmlElement element))
            {
                return current;
            }
            return new FontSettings(element.GetAttribute("font"), float.Parse(element.GetAttribute("size"), CultureInfo.InvariantCulture),
                int.Parse(element.GetAttribute("style"), CultureInfo.InvariantCulture), int.Parse(element.GetAttribute("colour"), CultureInfo.InvariantCulture));
        }

        private static bool ReadFlag(XmlElement root, string name, bool current)
        {
            // Unlike ReadFont, this never throws: a missing element or a value that isn't a
            // boolean keeps the current setting.
            return root.SelectSingleNode("Flag[@name='" + name + "']") is XmlElement element && bool.TryParse(element.GetAttribute("value"), out var value)
                ? value
                : current;
        }

        private string GetInitialDirectory(string dialogId)
        {
            // The group name joins "FileDialog " and the dialog id, for example "FileDialog
            // HitListSettingsImport", and the folder is kept in its InitialDirectory setting.
            return _userSettingsService.UserSettings.GetSettingsGroup("FileDialog " + dialogId).GetSetting<string>(InitialDirectory);
        }

        /// <summary>
        /// Keeps the folder of the file chosen; a path without one leaves the folder kept before.
        /// </summary>
        private void SaveInitialDirectory(string dialogId, string fileName)
        {
            // A full path such as "C:\\x\\a.xml" keeps "C:\\x". A bare file name such as "a.xml"
            // gives an empty directory, so nothing is saved.
            var directoryName = _path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(directoryName))
            {
                _userSettingsService.UserSettings.GetSettingsGroup("FileDialog " + dialogId).GetSetting<string>(InitialDirectory).Value = directoryName;
                // The user's settings are flushed after each change of folder.
                _userSettingsService.FlushUserSettings();
            }
        }
    }
}
