/*
 * Stores editor formatting for track-change insertions and removals, and for TQA added, deleted
 * and comment marks, in a named settings group on top of what the base class already stores.
 * Static default properties build the fallback formatting groups. PopulateFromSettingsBundle and
 * SaveToSettingsBundle each handle the same five keys in the same group, pairing each key with the
 * property it fills or writes. Both methods run the base class step first and then handle this
 * class's group.
 */
using System.Xml.Serialization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.DesktopEditor.EditorApi.Implementation;
using System.Drawing;

namespace Garletor.TranslationStudio.Common.Settings
{
    /// <summary>
    /// Editor settings for edit control display
    /// </summary>
    public class EditorEditControlDisplaySettings: EditControlDisplaySettings
    {
        /// <summary>
        /// All five formatting keys sit under this group name. Load and save both resolve it, so
        /// renaming it leaves values saved under the old name unread.
        /// </summary>
        private const string SettingsGroup = "EditorEditControlDisplaySettingsGroup";
        /// <summary>
        /// The string values are what is stored in the bundle, and they differ from the constant
        /// names. Renaming a constant is harmless, but changing its string value stops existing
        /// saved settings from being read.
        /// </summary>
        private const string SettingEditDistanceInsertedRevisionFormatting = "TrackChangesInsertedRevisionFormatting";
      private const string SettingEditDistanceRemovedRevisionFormatting = "TrackChangesRemovedRevisionFormatting";
      private const string SettingEditDistanceAddedTQAFormatting = "TQAAddedFormatting";
      private const string SettingEditDistanceDeletedTQAFormatting = "TQADeletedFormatting";
      private const string SettingEditDistanceCommentTQAFormatting = "TQACommentFormatting";

        /// <summary>
        /// Each default getter builds a new FormattingGroup on every access. A caller that changes
        /// the returned group therefore does not affect later defaults.
        /// </summary>
        public static FormattingGroup DefaultTrackChangeInsertFormatting
        {
            get
            {
                var insertFormatting = new FormattingGroup();
                // Color.FromArgb with three arguments takes red, green and blue at full opacity,
                // here 128, 0 and 255.
                insertFormatting.Add(new TextColor(Color.FromArgb(128, 0, 0xff)));
                insertFormatting.Add(new Underline());
                return insertFormatting;
            }
        }

        /// <summary>
        /// Same pattern as the insert default: a text colour of 128, 0, 0 with strikethrough
        /// instead of underline.
        /// </summary>
        public static FormattingGroup DefaultTrackChangeDeleteFormatting
        {
            get
            {
                var deleteFormatting = new FormattingGroup();
                deleteFormatting.Add(new TextColor(Color.FromArgb(128, 0, 0)));
                deleteFormatting.Add(new Strikethrough());
                return deleteFormatting;
            }
        }


        /// <summary>
        /// The TQA added and deleted defaults equal the matching track-change defaults plus a
        /// Color.Yellow background.
        /// </summary>
        public static FormattingGroup DefaultTQAAddedFormatting
        {
            get
            {
                FormattingGroup addedFormatting = new FormattingGroup();
                addedFormatting.Add(new TextColor(Color.FromArgb(128, 0, 0xff)));
                addedFormatting.Add(new Underline());
                addedFormatting.Add(new BackgroundColor(Color.Yellow));
                return addedFormatting;
            }
        }


        public static FormattingGroup DefaultTQADeletedFormatting
        {
            get
            {
                FormattingGroup deletedFormatting = new FormattingGroup();
                deletedFormatting.Add(new TextColor(Color.FromArgb(128, 0, 0)));
                deletedFormatting.Add(new Strikethrough());
                deletedFormatting.Add(new BackgroundColor(Color.Yellow));
                return deletedFormatting;
            }
        }

        /// <summary>
        /// Reuses the deleted text colour and the yellow background, but has no strikethrough or
        /// underline.
        /// </summary>
        public static FormattingGroup DefaultTQACommentFormatting
        {
            get
            {
                
                FormattingGroup commentFormatting = new FormattingGroup();
                commentFormatting.Add(new TextColor(Color.FromArgb(128, 0, 0)));
                commentFormatting.Add(new BackgroundColor(Color.Yellow));
                return commentFormatting;
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle)
        {
            // After the base class populates its own settings, the five entries are read from this
            // class's group. Each call gets the key, the property to fill and a default formatting
            // group as its fourth argument.
            base.PopulateFromSettingsBundle(settingsBundle);

            var settingsGroup = settingsBundle.GetSettingsGroup(SettingsGroup);

         LoadFormattingGroupSettings(settingsGroup, SettingEditDistanceInsertedRevisionFormatting, InsertedRevisionFormatting, DefaultTrackChangeInsertFormatting);
         LoadFormattingGroupSettings(settingsGroup, SettingEditDistanceRemovedRevisionFormatting, RemovedRevisionFormatting, DefaultTrackChangeDeleteFormatting);

         // The TQA entries follow the same key, property and default pattern as the track-change
         // pair above.
         LoadFormattingGroupSettings(settingsGroup, SettingEditDistanceAddedTQAFormatting, AddedTQAFormatting, DefaultAddedTQAFormatting); 
         LoadFormattingGroupSettings(settingsGroup, SettingEditDistanceDeletedTQAFormatting, DeletedTQAFormatting, DefaultDeletedTQAFormatting); 
         LoadFormattingGroupSettings(settingsGroup, SettingEditDistanceCommentTQAFormatting, CommentTQAFormatting, DefaultCommentTQAFormatting); 
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle)
        {
            // Save mirrors load with the same group and the same five keys. A key added to only
            // one of the two methods is either never written or never read back.
            base.SaveToSettingsBundle(settingsBundle);

            var settingsGroup = settingsBundle.GetSettingsGroup(SettingsGroup);

         SaveFormattingGroupSettings(settingsGroup, SettingEditDistanceInsertedRevisionFormatting, InsertedRevisionFormatting);
         SaveFormattingGroupSettings(settingsGroup, SettingEditDistanceRemovedRevisionFormatting, RemovedRevisionFormatting);

         SaveFormattingGroupSettings(settingsGroup, SettingEditDistanceAddedTQAFormatting, AddedTQAFormatting);
         SaveFormattingGroupSettings(settingsGroup, SettingEditDistanceDeletedTQAFormatting, DeletedTQAFormatting);
         SaveFormattingGroupSettings(settingsGroup, SettingEditDistanceCommentTQAFormatting, CommentTQAFormatting);
        }
    }
}
