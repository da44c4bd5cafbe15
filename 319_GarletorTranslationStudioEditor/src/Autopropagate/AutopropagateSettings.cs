/*
 * Keeps the user's auto-propagation options in a settings group. Each property reads and writes
 * its setting through GetSetting with one of the id constants, and GetDefaultValue gives the value
 * of each of these ids that has not been set.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
    /// <summary>
    /// The user's auto-propagation settings: whether a confirmed translation goes on to the segment's repetitions,
    /// from what match value, to which segments and with what prompting.
    /// </summary>
    public class AutopropagateSettings : SettingsGroup, IAutopropagateSettings
    {
        /// <summary>
        /// These strings are the setting ids. A property and the matching case in GetDefaultValue
        /// must use the same constant, or the default and the stored value would belong to
        /// different settings.
        /// </summary>
        private const string AutopropagationEnabledSetting = "AutopropagationEnabled";
        private const string MinimumMatchValueSetting = "MinimumMatchValue";
        private const string AutopropagateToConfirmedSegmentsSetting = "AutopropagateToConfirmedSegments";
        private const string ConfirmAutopropagatedSegmentsSetting = "ConfirmAutopropagatedSegments";
        private const string StartingSegmentSetting = "StartingSegment";
        private const string PromptUserOptionSetting = "PromptUserOption";
        private const string PromptUserConditionsSetting = "PromptUserConditions";
        /// <summary>
        /// The stored id is the full property name, longer than the constant's name.
        /// </summary>
        private const string AssignSeverityRepetitionSetting = "AssignSeverityRepetitionToAutoPropagatedSegments";

        public bool AutopropagationEnabled
        {
            // GetSetting is called on every get and set; the property itself holds no value.
            get => GetSetting<bool>(AutopropagationEnabledSetting).Value;
            set => GetSetting<bool>(AutopropagationEnabledSetting).Value = value;
        }

        /// <summary>
        /// No range is checked here: any int given is stored as it is. Its default is 100.
        /// </summary>
        public int MinimumMatchValue
        {
            get => GetSetting<int>(MinimumMatchValueSetting).Value;
            set => GetSetting<int>(MinimumMatchValueSetting).Value = value;
        }

        public bool AutopropagateToConfirmedSegments
        {
            get => GetSetting<bool>(AutopropagateToConfirmedSegmentsSetting).Value;
            set => GetSetting<bool>(AutopropagateToConfirmedSegmentsSetting).Value = value;
        }

        public bool ConfirmAutopropagatedSegments
        {
            get => GetSetting<bool>(ConfirmAutopropagatedSegmentsSetting).Value;
            set => GetSetting<bool>(ConfirmAutopropagatedSegmentsSetting).Value = value;
        }

        /// <summary>
        /// The enum values are stored and read as they are. The default is NextSegment.
        /// </summary>
        public AutopropagateStartingSegment StartingSegment
        {
            get => GetSetting<AutopropagateStartingSegment>(StartingSegmentSetting).Value;
            set => GetSetting<AutopropagateStartingSegment>(StartingSegmentSetting).Value = value;
        }

        public AutopropagatePromptUserOption PromptUserOption
        {
            get => GetSetting<AutopropagatePromptUserOption>(PromptUserOptionSetting).Value;
            set => GetSetting<AutopropagatePromptUserOption>(PromptUserOptionSetting).Value = value;
        }

        /// <summary>
        /// Defaults to NoConditions, and PromptUserOption defaults to Never, so at first the user
        /// is not prompted.
        /// </summary>
        public AutopropagatePromptConditions PromptUserConditions
        {
            get => GetSetting<AutopropagatePromptConditions>(PromptUserConditionsSetting).Value;
            set => GetSetting<AutopropagatePromptConditions>(PromptUserConditionsSetting).Value = value;
        }

        public bool AssignSeverityRepetitionToAutoPropagatedSegments
        {
            get => GetSetting<bool>(AssignSeverityRepetitionSetting).Value;
            set => GetSetting<bool>(AssignSeverityRepetitionSetting).Value = value;
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case AutopropagationEnabledSetting:
                    return true;
                case MinimumMatchValueSetting:
                    // The default is 100 when MinimumMatchValue has not been set.
                    return 100;
                // These three cases fall through to one return, so each of the three settings
                // defaults to false.
                case AutopropagateToConfirmedSegmentsSetting:
                case ConfirmAutopropagatedSegmentsSetting:
                case AssignSeverityRepetitionSetting:
                    return false;
                case StartingSegmentSetting:
                    return AutopropagateStartingSegment.NextSegment;
                case PromptUserOptionSetting:
                    return AutopropagatePromptUserOption.Never;
                case PromptUserConditionsSetting:
                    return AutopropagatePromptConditions.NoConditions;
            }
            // An id that isn't one of this group's gets the base class's default.
            return base.GetDefaultValue(settingId);
        }
    }
}
