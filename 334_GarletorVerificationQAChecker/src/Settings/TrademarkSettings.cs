/*
 * Holds the trademark check switch, its severity and the list of symbols to look for, and loads or
 * saves them in the settings group for a file type configuration id. A new instance starts with
 * the check off at Warning and six default symbols. The switch and severity use the base getter
 * and updater, while the symbol list is read with GetListFromSettingsGroup and written by its own
 * SaveToSettingsGroup.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The trademark check: the symbols a target must hold as often as its source.
    /// </summary>
    public class TrademarkSettings : AbstractQAVerificationSettings
    {
        private const bool DefaultCheckTrademarks = false;
        private const int DefaultCheckTradeMarksSeverity = (int)QACheckerSeverity.Warning;
        /// <summary>
        /// Six entries: three single symbol characters and three letter forms in brackets. The
        /// array is static and shared, and ResetToDefaults builds a new ObservableList from it each
        /// time it runs.
        /// </summary>
        private static readonly string[] DefaultTrademarksSymbols = new[] { "®", "©", "™", "(c)", "(r)", "(tm)" };

        public TrademarkSettings()
        {
            ResetToDefaults();
        }

        public bool CheckTrademarks { get; set; }

        public int CheckTradeMarksSeverity { get; set; }

        public ObservableList<string> TrademarksSymbols { get; set; }

        public override void ResetToDefaults()
        {
            CheckTrademarks = DefaultCheckTrademarks;
            CheckTradeMarksSeverity = DefaultCheckTradeMarksSeverity;
            TrademarksSymbols = new ObservableList<string>(DefaultTrademarksSymbols);
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            CheckTrademarks = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTrademarks), DefaultCheckTrademarks);
            CheckTradeMarksSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTradeMarksSeverity), DefaultCheckTradeMarksSeverity);
            // Unlike RegExSettings, the default strings are passed as they are, with no Clone
            // step.
            TrademarksSymbols = GetListFromSettingsGroup<ObservableList<string>, string>(settingsGroup, nameof(TrademarksSymbols), DefaultTrademarksSymbols);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTrademarks), CheckTrademarks, DefaultCheckTrademarks);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTradeMarksSeverity), CheckTradeMarksSeverity, DefaultCheckTradeMarksSeverity);
            TrademarksSymbols.SaveToSettingsGroup(settingsGroup, nameof(TrademarksSymbols));
        }
    }
}
