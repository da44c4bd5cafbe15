/*
 * Holds four PowerPoint filter options (hyperlink handling, comment handling, soft-return
 * segmentation and break-tag externalization) and raises a property-change notification each time
 * one is set. The options are stored in the settings group chosen by filter definition id as "On",
 * "Off" or "Partial" strings. Saving turns each value and its default into strings through the
 * Framework2 methods. Loading reads each string, falling back to the string form of its default,
 * and turns it back into a value through the Framework1 methods and the public setters.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.PowerPoint2003
{
    /// <summary>
    /// Settings class used for binary filter settings.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Key names in the settings group; the XP comment key is written with the same value as
        /// the plain comment key.
        /// </summary>
        private const string SettingsKeyHyperlinkProcessing = "HyperlinkProcessing";
        private const string SettingsKeyCommentProcessing = "CommentProcessing";
        private const string SettingsKeyXPCommentProcessing = "XPCommentProcessing";

        private const string SettingsSegmentationBreak = "SegmentationAfterBreakTags";
        private const string SettingsSegmentationSoftBreak = "SegmentationAfterSoftReturnTags";

        private const string SettingsBreakTagToExternal = "BreakTagToExternal";

        /// <summary>
        /// Defaults used by the constructor, by ResetToDefaults and as fallbacks when loading.
        /// </summary>
        private const bool DefaultBreakTagToExternal = true;
        private const bool DefaultSegmentationSoftBreak = false;

        private const HyperlinkProcessingType DefaultHyperlinkProcessing = HyperlinkProcessingType.AlwaysProcess;
        private const bool DefaultCommentProcessing = false;

        /// <summary>
        /// Backing fields; the constructor fills them through the setters, so they always hold a
        /// default or loaded value.
        /// </summary>
        private HyperlinkProcessingType _hyperlinkProcessing;
        private bool _commentProcessing;
        private bool _segmentationSoftBreak;
        private bool _breakTagToExternal;

        /// <summary>
        /// ResetToDefaults is sealed, so this constructor call always runs this class's code and
        /// not a derived override.
        /// </summary>
        public CommonSettings()
        {
            ResetToDefaults();
        }

        public HyperlinkProcessingType HyperlinkProcessing
        {
            get { return _hyperlinkProcessing; }
            // The notification is raised on every assignment, even when the new value equals the
            // old one.
            set
            {
                _hyperlinkProcessing = value;
                OnPropertyChanged(SettingsKeyHyperlinkProcessing);
            }
        }

        public bool CommentProcessing
        {
            get { return _commentProcessing; }
            set
            {
                _commentProcessing = value;
                OnPropertyChanged(SettingsKeyCommentProcessing);
            }
        }

        public bool SegmentationSoftBreak
        {
            get { return _segmentationSoftBreak; }
            set
            {
                _segmentationSoftBreak = value; 
                OnPropertyChanged("SegmentationSoftBreak");
            }
        }

        public bool BreakTagToExternal
        {
            get { return _breakTagToExternal; }
            set
            {
                _breakTagToExternal = value;
                OnPropertyChanged(SettingsBreakTagToExternal);
            }
        }

        /// <summary>
        /// Every value and its default pass through the same conversion, so both reach
        /// UpdateSettingInSettingsGroup as strings in the same form.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup(filterDefinitionId);

            UpdateSettingInSettingsGroup(
                settingsGroup,
                SettingsKeyHyperlinkProcessing,
                ConvertFramework2Hyperlink(HyperlinkProcessing),
                ConvertFramework2Hyperlink(DefaultHyperlinkProcessing));

            UpdateSettingInSettingsGroup(
                settingsGroup,
                SettingsKeyCommentProcessing,
                ConvertFramework2Comment(CommentProcessing),
                ConvertFramework2Comment(DefaultCommentProcessing));

            // Comment processing is written twice, under two keys, with identical values.
            UpdateSettingInSettingsGroup(
                settingsGroup,
                SettingsKeyXPCommentProcessing,
                ConvertFramework2Comment(CommentProcessing),
                ConvertFramework2Comment(DefaultCommentProcessing));

            UpdateSettingInSettingsGroup(
                settingsGroup,
                SettingsBreakTagToExternal,
                ConvertFramework2Boolean(BreakTagToExternal),
                ConvertFramework2Boolean(DefaultBreakTagToExternal));

            UpdateSettingInSettingsGroup(
                settingsGroup,
                SettingsSegmentationSoftBreak,
                ConvertFramework2Boolean(SegmentationSoftBreak),
                ConvertFramework2Boolean(DefaultSegmentationSoftBreak));

            // when xp settings saved update framework1 settings (break segmentation)
            UpdateSettingInSettingsGroup(
                settingsGroup,
                SettingsSegmentationBreak,
                ConvertFramework2Boolean(BreakTagToExternal),
                ConvertFramework2Boolean(DefaultBreakTagToExternal));
        }

        /// <summary>
        /// Assigns through the properties, so a reset raises four change notifications.
        /// </summary>
        public sealed override void ResetToDefaults()
        {
            HyperlinkProcessing = DefaultHyperlinkProcessing;
            CommentProcessing = DefaultCommentProcessing;
            SegmentationSoftBreak = DefaultSegmentationSoftBreak;
            BreakTagToExternal = DefaultBreakTagToExternal;
        }

        /// <summary>
        /// Reads only the comment, hyperlink, break-tag and soft-break keys; when a key is missing,
        /// the fallback is the default's string, which converts back to the default value.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup(filterDefinitionId);
            CommentProcessing = ConvertFramework1Comment(GetSettingFromSettingsGroup(
                settingsGroup, SettingsKeyCommentProcessing, ConvertFramework2Comment(DefaultCommentProcessing)));

            HyperlinkProcessing = ConvertFramework1Hyperlink(GetSettingFromSettingsGroup(
                settingsGroup, SettingsKeyHyperlinkProcessing, ConvertFramework2Hyperlink(DefaultHyperlinkProcessing)));

            BreakTagToExternal = ConvertFramework1Boolean(GetSettingFromSettingsGroup(
                settingsGroup, SettingsBreakTagToExternal, ConvertFramework2Boolean(DefaultBreakTagToExternal)));

            SegmentationSoftBreak = ConvertFramework1Boolean(GetSettingFromSettingsGroup(
                settingsGroup, SettingsSegmentationSoftBreak, ConvertFramework2Boolean(DefaultSegmentationSoftBreak)));
        }
 
        #region Conversion methods - framework1 <-> framework 2
        // conversion methods
        private HyperlinkProcessingType ConvertFramework1Hyperlink(string hyperlinkProcessing)
        {
            // Comparisons are exact and case-sensitive: "Off" gives Never, "Partial" gives
            // TextOnly, and anything else, including "On", "off" or null, gives AlwaysProcess.
            if (hyperlinkProcessing == "Off")
            {
                return HyperlinkProcessingType.Never;
            }

            if (hyperlinkProcessing == "Partial")
            {
                return HyperlinkProcessingType.TextOnly;
            }

            return HyperlinkProcessingType.AlwaysProcess;
        }

        private bool ConvertFramework1Comment(string comment)
        {
            // Only the exact string "On" yields true; "on", "Off", an empty string or null all
            // yield false.
            return comment == "On" ? true : false;
        }

        private string ConvertFramework2Hyperlink(HyperlinkProcessingType hyperlinkProcessing)
        {
            // Inverse of ConvertFramework1Hyperlink, so Never, TextOnly and AlwaysProcess each
            // survive a save and load round trip; for example, Never becomes "Off" and reads back
            // as Never.
            switch (hyperlinkProcessing)
            {
                case HyperlinkProcessingType.Never:
                    return "Off";
                case HyperlinkProcessingType.TextOnly:
                    return "Partial";
                case HyperlinkProcessingType.AlwaysProcess:
                    return "On";
                // Any value outside the three named members is stored as "On", which loads back as
                // AlwaysProcess.
                default:
                    return "On";
            }
        }

        /// <summary>
        /// False becomes "Off" and true becomes "On"; paired with ConvertFramework1Comment this
        /// round-trips exactly.
        /// </summary>
        private string ConvertFramework2Comment(bool comment)
        {
            return comment == false ? "Off" : "On";
        }

        /// <summary>
        /// Same exact "On" test as the comment conversion; it is used for the break-tag and
        /// soft-break options.
        /// </summary>
        private bool ConvertFramework1Boolean(string setting)
        {
            return setting == "On" ? true : false;
        }

        /// <summary>
        /// Produces the strings ConvertFramework1Boolean accepts, so true and false are both
        /// restored unchanged after a save and load.
        /// </summary>
        private string ConvertFramework2Boolean(bool setting)
        {
            return setting == false ? "Off" : "On";
        }
        #endregion
    }
}
