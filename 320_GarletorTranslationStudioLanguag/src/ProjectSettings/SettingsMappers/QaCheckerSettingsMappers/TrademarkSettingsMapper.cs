/*
 * Copies the cloud project's trademark QA check settings into the project-wide
 * QAVerificationSettings group. It returns early if they are absent; otherwise it loads the stored
 * TrademarkSettings, overwrites the enable flag, the severity and the symbol list, and saves them
 * back.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker.Settings;
using TrademarkSettings = Garletor.Verification.QAChecker.Settings.TrademarkSettings;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
    internal class TrademarkSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly Models.ProjectSettings _projectSettings;

        public TrademarkSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
        {
            _project = project;
            _projectSettings = projectSettings;
        }

        public void MapProjectSettings()
        {
            if (_projectSettings?.QACheckerSettings?.TrademarkSettings == null)
            {
                return;
            }
            var trademarkSettingsCloudProject = _projectSettings.QACheckerSettings.TrademarkSettings;
            var trademarkSettingsGroup = _project.Settings.GetSettingsGroup("QAVerificationSettings");
            var trademarkSettings = new TrademarkSettings();
            // Reading the stored values first leaves any trademark setting not assigned here
            // unchanged when the object is saved.
            trademarkSettings.PopulateFromSettingsBundle(trademarkSettingsGroup.SettingsBundle);
            trademarkSettings.CheckTrademarks = trademarkSettingsCloudProject.CheckTrademarks;
            // The severity is converted with ToQaCheckerInt, as in the other QA checker mappers.
            trademarkSettings.CheckTradeMarksSeverity = trademarkSettingsCloudProject.CheckTradeMarksSeverity.ToQaCheckerInt();
            // The symbols are copied into a new ObservableList, which replaces the stored one
            // entirely.
            trademarkSettings.TrademarksSymbols = new ObservableList<string>(trademarkSettingsCloudProject.TrademarksSymbols);
            trademarkSettings.SaveToSettingsBundle(trademarkSettingsGroup.SettingsBundle);
        }
    }
}
