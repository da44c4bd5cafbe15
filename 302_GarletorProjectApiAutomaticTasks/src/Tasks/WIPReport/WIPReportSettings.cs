using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.WIPReport
{
    /// <summary>
    /// The settings of the work-in-progress report: the kind of work each group of segments still needs (by confirmation
    /// level and origin; see <see cref="WIPReportProcessor.ConfirmationAndMatchTypes"/>), and whether locked segments
    /// are left out of the report.
    /// </summary>
    public class WIPReportSettings : SettingsGroup
    {
        private const string ToExcludeLockedSegmentsSetting = "ToExcludeLockedSegments";
        private const string CategorySettingPrefix = "Category_";

        private const string Translation = "Category_Translation";
        private const string PostEditing = "Category_PostEditing";
        private const string Review = "Category_Review";
        private const string SignOff = "Category_SignOff";
        private const string None = "Category_None";

        /// <summary>
        /// The kind of work each group of segments needs by default: untranslated, draft and rejected translations
        /// translation, machine translated drafts post-editing, translations review, approved translations and
        /// rejected sign-offs sign-off, signed-off and locked segments none.
        /// </summary>
        private static readonly Dictionary<string, string> DefaultCategories = new Dictionary<string, string>
        {
            { "NotTranslated", Translation },
            { "Draft", Translation },
            { "Translated", Review },
            { "TranslationRejected", Translation },
            { "TranslationApproved", SignOff },
            { "SignOffRejected", SignOff },
            { "SignedOff", None },
            { "Draft:AT", PostEditing },
            { "Translated:AT", Review },
            { "TranslationRejected:AT", PostEditing },
            { "TranslationApproved:AT", SignOff },
            { "SignOffRejected:AT", SignOff },
            { "SignedOff:AT", None },
            { "Locked", None }
        };

        /// <summary>
        /// Whether locked segments are left out of the counts of the report.
        /// </summary>
        public Setting<bool> ToExcludeLockedSegments => GetSetting<bool>(ToExcludeLockedSegmentsSetting);

        /// <summary>
        /// The kind of work ("Category_Translation", "Category_PostEditing", "Category_Review", "Category_SignOff" or
        /// "Category_None") of each group of segments, by the group's key.
        /// </summary>
        public Dictionary<string, Setting<string>> CategoryMapList
        {
            get
            {
                var categories = new Dictionary<string, Setting<string>>();
                foreach (var key in DefaultCategories.Keys)
                {
                    categories.Add(key, GetSetting<string>(CategorySettingPrefix + key));
                }
                return categories;
            }
        }

        protected override object GetDefaultValue(string settingId)
        {
            if (settingId == ToExcludeLockedSegmentsSetting)
            {
                return false;
            }
            if (settingId.StartsWith(CategorySettingPrefix) && DefaultCategories.TryGetValue(settingId.Substring(CategorySettingPrefix.Length), out var category))
            {
                return category;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
