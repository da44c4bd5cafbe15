/*
 * Keeps the Java resource filter's comment marks, key delimiters and comment-translation switch,
 * and reads and writes them in the settings group named by the file type configuration id. The
 * constructor and ResetToDefaults fill in the defaults; PopulateFromSettingsBundle replaces every
 * value with the stored one or its default, and SaveToSettingsBundle writes them back. Both lists
 * are copied on the way in and on the way out, so later edits to this object's lists do not reach
 * a list the group handed over or was given.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// What starts a comment line, what separates a key from its value, and whether comments are
    /// offered for translation.
    /// </summary>
    public class CommentsAndDelimitersSettings : FileTypeSettingsBase
    {
        private const string SettingTranslateComments = "TranslateComments";
        private const string SettingComments = "Comments";
        private const string SettingDelimiters = "Delimiters";

        private const bool DefaultTranslateComments = false;

        private bool _translateComments;

        public CommentsAndDelimitersSettings()
        {
            ResetToDefaults();
        }

        public bool TranslateComments
        {
            get { return _translateComments; }
            // Every set, even to the same value, raises the change notice under the setting's key
            // name.
            set { _translateComments = value; OnPropertyChanged(SettingTranslateComments); }
        }

        /// <summary>
        /// The marks a comment line starts with (after leading white space).
        /// </summary>
        public List<string> Comments { get; private set; }

        /// <summary>
        /// The marks that end a key; white space ends one as well.
        /// </summary>
        public List<string> Delimiters { get; private set; }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            TranslateComments = GetSettingFromSettingsGroup(group, SettingTranslateComments, DefaultTranslateComments);
            Comments = new List<string>(GetSettingFromSettingsGroup(group, SettingComments, DefaultComments()));
            // Each call of the default builders makes a fresh list, so a default taken here is
            // never a list another instance holds.
            Delimiters = new List<string>(GetSettingFromSettingsGroup(group, SettingDelimiters, DefaultDelimiters()));
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingTranslateComments, TranslateComments, DefaultTranslateComments);
            SaveInGroup(group, SettingComments, new List<string>(Comments));
            SaveInGroup(group, SettingDelimiters, new List<string>(Delimiters));
        }

        public override void ResetToDefaults()
        {
            TranslateComments = DefaultTranslateComments;
            Comments = DefaultComments();
            // The lists are replaced rather than cleared, so a list handed out earlier keeps its
            // old marks.
            Delimiters = DefaultDelimiters();
        }

        private static List<string> DefaultComments()
        {
            return new List<string> { "#", "!" };
        }

        private static List<string> DefaultDelimiters()
        {
            return new List<string> { "=", ":" };
        }
    }
}
