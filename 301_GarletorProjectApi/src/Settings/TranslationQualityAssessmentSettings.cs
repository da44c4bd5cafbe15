using System;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The translation quality assessment of a project: the categories and severities a reviewer
    /// gives feedback in, the penalty points of each category and severity, and when a file fails
    /// (more than <see cref="FailCriteriaScore"/> points for each <see cref="FailCriteriaLength"/>
    /// words or characters, as <see cref="FailCriteriaUnit"/> says).
    /// </summary>
    public class TranslationQualityAssessmentSettings : SettingsGroup
    {
        private const string CategoriesSetting = "Categories";
        private const string SeveritiesSetting = "Severities";
        private const string ScoresSetting = "Scores";
        private const string FailCriteriaScoreSetting = "FailCriteriaScore";
        private const string FailCriteriaLengthSetting = "FailCriteriaLength";
        private const string FailCriteriaUnitSetting = "FailCriteriaUnit";
        private const string DocumentTypesSetting = "DocumentTypes";

        /// <summary>
        /// The type of the severity that repetitions take.
        /// </summary>
        public static string SeverityTypeRepetition => StringResources.SeverityTypeRepetition;

        private AssessmentCategoryConfigurationList _categories;
        private AssessmentSeverityConfigurationList _severities;
        private AssessmentScoreItemList _scores;

        /// <summary>
        /// The categories as last loaded (<see cref="LoadFeedbackCategories"/>); callers edit the
        /// list and save it with <see cref="SaveFeedbackCategories"/>.
        /// </summary>
        public AssessmentCategoryConfigurationList Categories
        {
            get { return _categories ?? (_categories = GetSetting<AssessmentCategoryConfigurationList>(CategoriesSetting).Value); }
            set { _categories = value; }
        }

        public AssessmentSeverityConfigurationList Severities
        {
            get { return _severities ?? (_severities = GetSetting<AssessmentSeverityConfigurationList>(SeveritiesSetting).Value); }
            set { _severities = value; }
        }

        /// <summary>
        /// The penalty points of each pair of category and severity.
        /// </summary>
        public AssessmentScoreItemList Scores
        {
            get { return _scores ?? (_scores = GetSetting<AssessmentScoreItemList>(ScoresSetting).Value); }
            set { _scores = value; }
        }

        /// <summary>
        /// Reads the categories as <paramref name="settingsBundle"/> holds them.
        /// </summary>
        public void LoadFeedbackCategories(ISettingsBundle settingsBundle)
        {
            _categories = Group(settingsBundle).GetSetting<AssessmentCategoryConfigurationList>(CategoriesSetting).Value;
        }

        public void LoadFeedbackSeverities(ISettingsBundle settingsBundle)
        {
            _severities = Group(settingsBundle).GetSetting<AssessmentSeverityConfigurationList>(SeveritiesSetting).Value;
        }

        public void LoadFeedbackScores(ISettingsBundle settingsBundle)
        {
            _scores = Group(settingsBundle).GetSetting<AssessmentScoreItemList>(ScoresSetting).Value;
        }

        /// <summary>
        /// Writes the categories into <paramref name="settingsBundle"/>.
        /// </summary>
        public void SaveFeedbackCategories(ISettingsBundle settingsBundle)
        {
            Group(settingsBundle).GetSetting<AssessmentCategoryConfigurationList>(CategoriesSetting).Value = Categories;
        }

        public void SaveFeedbackSeverities(ISettingsBundle settingsBundle)
        {
            Group(settingsBundle).GetSetting<AssessmentSeverityConfigurationList>(SeveritiesSetting).Value = Severities;
        }

        public void SaveFeedbackScores(ISettingsBundle settingsBundle)
        {
            Group(settingsBundle).GetSetting<AssessmentScoreItemList>(ScoresSetting).Value = Scores;
            FeedbackScoresChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised when the scores are saved (a page that shows them reloads them).
        /// </summary>
        public event EventHandler FeedbackScoresChanged;

        /// <summary>
        /// Raised when a settings page has saved the assessment settings.
        /// </summary>
        public event EventHandler TranslationQualityAssessmentSettingsChanged;

        public void OnTranslationQualityAssessmentSettingsChanged()
        {
            TranslationQualityAssessmentSettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        private static TranslationQualityAssessmentSettings Group(ISettingsBundle settingsBundle)
        {
            return settingsBundle.GetSettingsGroup<TranslationQualityAssessmentSettings>();
        }

        public Setting<int> FailCriteriaScore
        {
            get { return GetSetting<int>(FailCriteriaScoreSetting); }
        }

        public Setting<int> FailCriteriaLength
        {
            get { return GetSetting<int>(FailCriteriaLengthSetting); }
        }

        /// <summary>
        /// "words" or "characters".
        /// </summary>
        public Setting<string> FailCriteriaUnit
        {
            get { return GetSetting<string>(FailCriteriaUnitSetting); }
        }

        /// <summary>
        /// The document types the assessment applies to.
        /// </summary>
        public Setting<DocumentTypeConfigurationList> DocumentTypes
        {
            get { return GetSetting<DocumentTypeConfigurationList>(DocumentTypesSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case CategoriesSetting:
                    return new AssessmentCategoryConfigurationList();
                case SeveritiesSetting:
                    return new AssessmentSeverityConfigurationList();
                case ScoresSetting:
                    return new AssessmentScoreItemList();
                case DocumentTypesSetting:
                    return new DocumentTypeConfigurationList();
                default:
                    return base.GetDefaultValue(settingId);
            }
        }
    }
}
