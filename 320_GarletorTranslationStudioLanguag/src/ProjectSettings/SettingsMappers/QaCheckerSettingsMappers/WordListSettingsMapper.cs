/*
 * Maps the cloud word-list QA check, a set of wrong and correct word pairs plus its options, onto
 * a local settings bundle at project level or for one language direction. Each entry point returns
 * early when the cloud side has no word-list settings; otherwise it passes its bundle to
 * SaveSettings. SaveSettings reads the current QAVerificationSettings group into WordListSettings,
 * lets PopulateSettings overwrite it and saves it back.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker;
using Garletor.Verification.QAChecker.Settings;
using WrongWordDef = Garletor.Verification.QAChecker.WrongWordDef;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
    internal class WordListSettingsMapper : IProjectSettingsMapper, ILanguageDirectionSettingsMapper
    {
        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;

        public WordListSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapProjectSettings()
        {
            if (_projectSettings?.QACheckerSettings?.WordListSettings == null)
            {
                return;
            }
            var settingsBundle = _project.Settings;
            SaveSettings(settingsBundle, _projectSettings.QACheckerSettings.WordListSettings);
        }

        public void MapLanguageDirectionSettings(ILanguageDirection projectLanguageDirection, ProjectLanguageDirection cloudProjectLanguageDirection)
        {
            // A direction whose cloud QA checker or word-list settings are null keeps its current
            // bundle values.
            if (cloudProjectLanguageDirection.QACheckerSettings?.WordListSettings == null)
            {
                return;
            }
            var settingsBundle = projectLanguageDirection.Settings;
            SaveSettings(settingsBundle, cloudProjectLanguageDirection.QACheckerSettings.WordListSettings);
        }

        /// <summary>
        /// wlQANumericSettings carries the cloud word-list settings that PopulateSettings copies
        /// in.
        /// </summary>
        private void SaveSettings(Core.Settings.ISettingsBundle settingsBundle,
            QAChecherWordListSettings wlQANumericSettings)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup("QAVerificationSettings");
            var wordListSettings = new WordListSettings();
            wordListSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle);
            PopulateSettings(wlQANumericSettings, wordListSettings);
            wordListSettings.SaveToSettingsBundle(settingsGroup.SettingsBundle);
        }

        private void PopulateSettings(QAChecherWordListSettings lcQAWordListSettings, WordListSettings wordListSettings)
        {
            wordListSettings.CheckWordList = lcQAWordListSettings.CheckWordList;
            wordListSettings.WordListIgnoreCase = lcQAWordListSettings.WordListIgnoreCase;
            wordListSettings.WordListWholeWord = lcQAWordListSettings.WordListWholeWord;
            // The severity passes through ToQaCheckerInt, while the enable, case and whole-word
            // options are copied directly.
            wordListSettings.CheckWordListSeverity = lcQAWordListSettings.CheckWordListSeverity.ToQaCheckerInt();
            // The pair list replaces the stored one entirely, so pairs that exist only locally are
            // dropped.
            wordListSettings.WrongWordPairs = GetWrongWordDefinitions(lcQAWordListSettings.WrongWordPairs);
        }

        private CustomObservableList<WrongWordDef> GetWrongWordDefinitions(List<Models.WrongWordDef> wrongWordFields)
        {
            var wrongWordDefs = new CustomObservableList<WrongWordDef>();
            // A null cloud list gives an empty list, which clears the stored pairs once saved.
            if (wrongWordFields != null)
            {
                foreach (var field in wrongWordFields)
                {
                    // Each cloud pair becomes a local WrongWordDef, wrong form first, in the order
                    // of the cloud list.
                    var wrongWord = new WrongWordDef(field.WrongForm, field.CorrectForm);
                    wrongWordDefs.Add(wrongWord);
                }
            }
            return wrongWordDefs;
        }
    }
}
