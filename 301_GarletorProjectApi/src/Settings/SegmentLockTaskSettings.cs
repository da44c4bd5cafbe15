using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Contains settings related to use in the segment lock task
    /// </summary>
    public class SegmentLockTaskSettings : SettingsGroup
    {
        #region Public Settings

        /// <summary>
        /// This group does not override GetDefaultValue and no getter passes a fallback, so none of
        /// these settings receives a default from this class.
        /// </summary>
        private const string TranslationStatusesSetting = "TranslationStatuses";

        /// <summary>
        /// Contains all translation statuses setting information.
        /// </summary>
        public Setting<string> TranslationStatuses
        {
            // Statuses, origins and quality estimations are each kept as a single string rather
            // than a typed list, so any parsing of multiple values is left to the readers of these
            // settings.
            get { return GetSetting<string>(TranslationStatusesSetting); }
        }

        private const string TranslationOriginsSetting = "TranslationOrigins";

        /// <summary>
        /// Contains all translation origins setting information.
        /// </summary>
        public Setting<string> TranslationOrigins
        {
            get { return GetSetting<string>(TranslationOriginsSetting); }
        }

        private const string ScoreSetting = "Score";

        /// <summary>
        /// Contains score setting information.
        /// </summary>
        public Setting<int> Score
        {
            get { return GetSetting<int>(ScoreSetting); }
        }

        private const string QualityEstimationsSetting = "QualityEstimations";

        /// <summary>
        /// Acceptable quality estimation values
        /// </summary>
        public Setting<string> QualityEstimations
        {
            get { return GetSetting<string>(QualityEstimationsSetting); }
        }

        private const string UseAndConditionSetting = "UseAndCondition";

        /// <summary>
        /// Combine matching results by AND condition
        /// </summary>
        public Setting<bool> UseAndCondition
        {
            // The flag decides how the individual criteria above combine when matching segments,
            // with AND when set.
            get { return GetSetting<bool>(UseAndConditionSetting); }
        }
        #endregion
    }
}
