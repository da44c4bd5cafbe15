/*
 * Holds the settings for the length checks on a target: whether limits are checked, the severity
 * to report them with, and a fixed character count with a list of context names. As in the other
 * sections, values start at the constants, are read from a settings group by property name with
 * those constants as defaults, and are written back the same way. The one list goes through
 * GetListFromSettingsGroup and the list's own SaveToSettingsGroup.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The length checks of a target: the length limits its file type gives its contexts, and a fixed number of
    /// characters for all contexts or for those listed.
    /// </summary>
    public class LengthVerificationSettings : AbstractQAVerificationSettings
    {
        /// <summary>
        /// Both limit checks default to on and the fixed-count check defaults to off.
        /// DefaultLengthLimitationSeverity is the int value of QACheckerSeverity.Warning.
        /// </summary>
        private const bool DefaultCheckLengthLimitation = true;
        private const int DefaultLengthLimitationSeverity = (int)QACheckerSeverity.Warning;
        private const bool DefaultCheckFilterLengthLimit = true;
        private const bool DefaultCheckAbsoluteLength = false;
        /// <summary>
        /// Default character count for the fixed-length check, kept as an int setting.
        /// </summary>
        private const int DefaultAbsoluteCharCountValue = 50;
        private const bool DefaultCheckAllContexts = true;
        /// <summary>
        /// An empty array, so when no list is saved, the context list starts empty.
        /// </summary>
        private static readonly string[] DefaultAbsoluteLengthElements = new string[0];

        public LengthVerificationSettings()
        {
            // Sets AbsoluteLengthElements to a list before SaveToSettingsBundle can call
            // SaveToSettingsGroup on it.
            ResetToDefaults();
        }

        public bool CheckLengthLimitation { get; set; }

        public int LengthLimitationSeverity { get; set; }

        public bool CheckFilterLengthLimit { get; set; }

        public bool CheckAbsoluteLength { get; set; }

        public int AbsoluteCharCountValue { get; set; }

        public bool CheckAllContexts { get; set; }

        public ObservableList<string> AbsoluteLengthElements { get; set; }

        public override void ResetToDefaults()
        {
            CheckLengthLimitation = DefaultCheckLengthLimitation;
            LengthLimitationSeverity = DefaultLengthLimitationSeverity;
            CheckFilterLengthLimit = DefaultCheckFilterLengthLimit;
            CheckAbsoluteLength = DefaultCheckAbsoluteLength;
            AbsoluteCharCountValue = DefaultAbsoluteCharCountValue;
            CheckAllContexts = DefaultCheckAllContexts;
            // A new list object is created on each reset, so references to the previous list keep
            // its old entries.
            AbsoluteLengthElements = new ObservableList<string>(DefaultAbsoluteLengthElements);
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            CheckLengthLimitation = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckLengthLimitation), DefaultCheckLengthLimitation);
            LengthLimitationSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(LengthLimitationSeverity), DefaultLengthLimitationSeverity);
            CheckFilterLengthLimit = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckFilterLengthLimit), DefaultCheckFilterLengthLimit);
            CheckAbsoluteLength = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckAbsoluteLength), DefaultCheckAbsoluteLength);
            AbsoluteCharCountValue = GetSettingFromSettingsGroup(settingsGroup, nameof(AbsoluteCharCountValue), DefaultAbsoluteCharCountValue);
            CheckAllContexts = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckAllContexts), DefaultCheckAllContexts);
            // The list is read only when the group holds a setting under its name; otherwise it
            // becomes a new list built from the empty default.
            AbsoluteLengthElements = GetListFromSettingsGroup<ObservableList<string>, string>(settingsGroup, nameof(AbsoluteLengthElements), DefaultAbsoluteLengthElements);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckLengthLimitation), CheckLengthLimitation, DefaultCheckLengthLimitation);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(LengthLimitationSeverity), LengthLimitationSeverity, DefaultLengthLimitationSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckFilterLengthLimit), CheckFilterLengthLimit, DefaultCheckFilterLengthLimit);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckAbsoluteLength), CheckAbsoluteLength, DefaultCheckAbsoluteLength);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(AbsoluteCharCountValue), AbsoluteCharCountValue, DefaultAbsoluteCharCountValue);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckAllContexts), CheckAllContexts, DefaultCheckAllContexts);
            // The list writes itself whole, with no default passed, unlike the scalar settings
            // above.
            AbsoluteLengthElements.SaveToSettingsGroup(settingsGroup, nameof(AbsoluteLengthElements));
        }
    }
}
