using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles
{
    /// <summary>
    /// The assessment settings the pages of one settings dialog share: the first page to open takes them from its
    /// settings bundle, the others get the same object, and a page that changes them hands them back here.
    /// </summary>
    internal static class TQASettings
    {
        private static TranslationQualityAssessmentSettings _settings;

        /// <summary>
        /// The shared settings, or <paramref name="settings"/> while none are shared.
        /// </summary>
        public static TranslationQualityAssessmentSettings GetSettings(TranslationQualityAssessmentSettings settings)
        {
            return _settings ?? settings;
        }

        public static void SetSettings(TranslationQualityAssessmentSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Loads the categories, severities and scores stored in <paramref name="settingsBundle"/> into
        /// <paramref name="settings"/> (null: the bundle's own group). Settings that belong to a bundle become the shared
        /// ones; a loose settings object (a category opening its pages) clears them, so that the pages of a new dialog
        /// start from their own bundle.
        /// </summary>
        public static TranslationQualityAssessmentSettings InitializeSettings(TranslationQualityAssessmentSettings settings, ISettingsBundle settingsBundle)
        {
            settings = settings ?? settingsBundle.GetSettingsGroup<TranslationQualityAssessmentSettings>();
            settings.LoadFeedbackCategories(settingsBundle);
            settings.LoadFeedbackSeverities(settingsBundle);
            settings.LoadFeedbackScores(settingsBundle);
            _settings = settings.SettingsBundle != null ? settings : null;
            return settings;
        }
    }
}
