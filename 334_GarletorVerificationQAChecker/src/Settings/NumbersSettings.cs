/*
 * Holds four on/off switches, for numbers, times, dates and measurements, each paired with an
 * integer severity, and moves them between memory and a settings bundle. The constructor calls
 * ResetToDefaults, so a new instance starts with every check off at Warning before anything is
 * read. PopulateFromSettingsBundle and SaveToSettingsBundle first fetch the settings group for the
 * given file type configuration id. They then read or write each property under a key built from
 * its own name, passing the matching constant as the default.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The checks that a target holds the numbers, times, dates and measurements of its source.
    /// </summary>
    public class NumbersSettings : AbstractQAVerificationSettings
    {
        /// <summary>
        /// All four switches default to false and all four severities to Warning, cast to int so
        /// they fit the int severity properties.
        /// </summary>
        private const bool DefaultCheckNumbers = false;
        private const int DefaultCheckNumbersSeverity = (int)QACheckerSeverity.Warning;
        private const bool DefaultCheckTimes = false;
        private const int DefaultCheckTimesSeverity = (int)QACheckerSeverity.Warning;
        private const bool DefaultCheckDates = false;
        private const int DefaultCheckDatesSeverity = (int)QACheckerSeverity.Warning;
        private const bool DefaultCheckMeasurements = false;
        private const int DefaultCheckMeasurementsSeverity = (int)QACheckerSeverity.Warning;

        /// <summary>
        /// Calling ResetToDefaults here means the properties never keep the plain CLR defaults of
        /// false and 0.
        /// </summary>
        public NumbersSettings()
        {
            ResetToDefaults();
        }

        public bool CheckNumbers { get; set; }

        /// <summary>
        /// Holds a QACheckerSeverity as an int, and nothing in this class checks that a value set
        /// or loaded is a defined member of that enum.
        /// </summary>
        public int CheckNumbersSeverity { get; set; }

        public bool CheckTimes { get; set; }

        public int CheckTimesSeverity { get; set; }

        public bool CheckDates { get; set; }

        public int CheckDatesSeverity { get; set; }

        public bool CheckMeasurements { get; set; }

        public int CheckMeasurementsSeverity { get; set; }

        /// <summary>
        /// Sets all eight properties back to the constants above, which are the same constants
        /// handed over when loading and saving.
        /// </summary>
        public override void ResetToDefaults()
        {
            CheckNumbers = DefaultCheckNumbers;
            CheckNumbersSeverity = DefaultCheckNumbersSeverity;
            CheckTimes = DefaultCheckTimes;
            CheckTimesSeverity = DefaultCheckTimesSeverity;
            CheckDates = DefaultCheckDates;
            CheckDatesSeverity = DefaultCheckDatesSeverity;
            CheckMeasurements = DefaultCheckMeasurements;
            CheckMeasurementsSeverity = DefaultCheckMeasurementsSeverity;
        }

        /// <summary>
        /// Each key comes from nameof, so renaming a property also renames its stored key, and
        /// values saved under the old name would no longer be read by this code.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            CheckNumbers = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckNumbers), DefaultCheckNumbers);
            CheckNumbersSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckNumbersSeverity), DefaultCheckNumbersSeverity);
            CheckTimes = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTimes), DefaultCheckTimes);
            CheckTimesSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTimesSeverity), DefaultCheckTimesSeverity);
            CheckDates = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckDates), DefaultCheckDates);
            CheckDatesSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckDatesSeverity), DefaultCheckDatesSeverity);
            CheckMeasurements = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckMeasurements), DefaultCheckMeasurements);
            CheckMeasurementsSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckMeasurementsSeverity), DefaultCheckMeasurementsSeverity);
        }

        /// <summary>
        /// Writes under the same nameof keys that PopulateFromSettingsBundle reads, so both stay in
        /// step as long as they name the same properties. Every value is written whether or not its
        /// check is switched on, and each call also receives its default constant.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckNumbers), CheckNumbers, DefaultCheckNumbers);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckNumbersSeverity), CheckNumbersSeverity, DefaultCheckNumbersSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTimes), CheckTimes, DefaultCheckTimes);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTimesSeverity), CheckTimesSeverity, DefaultCheckTimesSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckDates), CheckDates, DefaultCheckDates);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckDatesSeverity), CheckDatesSeverity, DefaultCheckDatesSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckMeasurements), CheckMeasurements, DefaultCheckMeasurements);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckMeasurementsSeverity), CheckMeasurementsSeverity, DefaultCheckMeasurementsSeverity);
        }
    }
}
