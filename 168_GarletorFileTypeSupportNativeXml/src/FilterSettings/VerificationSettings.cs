/*
 * Holds the XML validation switches and schema list of a file type, and moves them to and from the
 * settings group that the file type configuration id names. The constructor and
 * PopulateFromSettingsBundle both begin with ResetToDefaults, so every flag starts false and both
 * lists start empty and non-null. Populate then reads each flag with false as its fallback and
 * appends the stored schema paths. SaveToSettingsBundle writes the same seven keys back, with the
 * paths joined into one string by '|'.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// When XML files are validated (during detection, after translation), against which schemas
    /// or DTDs, and whether warnings count as errors. A file type gives its own group id and
    /// defaults by deriving.
    /// </summary>
    public class VerificationSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Key names inside the settings group; Populate and Save must use the same key for each
        /// property, or saved values would not be read back.
        /// </summary>
        private const string SettingValidateDuringFileDetection = "ValidateDuringFileDetection";
        private const string SettingValidateDuringTranslation = "ValidateDuringTranslation";
        private const string SettingTreatAllWarningsAsParseErrors = "TreatAllWarningsAsParseErrors";
        private const string SettingReportNoDtdOrSchema = "ReportWarningIfNoDTDOrSchemaFound";
        private const string SettingManuallySpecifySchema = "ManuallySpecifySchema";
        private const string SettingApplySchemaOverride = "ApplySchemaOverride";
        private const string SettingSchemaLocation = "SchemaLocation";

        public VerificationSettings()
        {
            // Creates the two lists, so SchemaLocation and DependencyFiles are never null on a new
            // instance.
            ResetToDefaults();
        }

        public bool ValidateDuringFileDetection { get; set; }

        public bool ValidateDuringTranslation { get; set; }

        public bool TreatAllWarningsAsParseErrors { get; set; }

        public bool ReportWarningIfNoDTDOrSchemaFound { get; set; }

        /// <summary>Whether the schemas below are used at all.</summary>
        public bool ManuallySpecifySchema { get; set; }

        /// <summary>Whether the schemas below are used even where the document names its own.</summary>
        public bool ApplySchemaOverride { get; set; }

        public List<string> SchemaLocation { get; private set; }

        /// <summary>Schema and DTD files kept with the settings.</summary>
        public List<DependencyFile> DependencyFiles { get; private set; }

        public override void ResetToDefaults()
        {
            ValidateDuringFileDetection = false;
            ValidateDuringTranslation = false;
            TreatAllWarningsAsParseErrors = false;
            ReportWarningIfNoDTDOrSchemaFound = false;
            ManuallySpecifySchema = false;
            ApplySchemaOverride = false;
            // New list objects rather than Clear, so a list handed out earlier keeps its old
            // contents.
            SchemaLocation = new List<string>();
            DependencyFiles = new List<DependencyFile>();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Resetting first empties SchemaLocation, so the AddRange below does not add to paths
            // from an earlier load.
            ResetToDefaults();
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            ValidateDuringFileDetection = GetSettingFromSettingsGroup(group, SettingValidateDuringFileDetection, false);
            ValidateDuringTranslation = GetSettingFromSettingsGroup(group, SettingValidateDuringTranslation, false);
            TreatAllWarningsAsParseErrors = GetSettingFromSettingsGroup(group, SettingTreatAllWarningsAsParseErrors, false);
            ReportWarningIfNoDTDOrSchemaFound = GetSettingFromSettingsGroup(group, SettingReportNoDtdOrSchema, false);
            ManuallySpecifySchema = GetSettingFromSettingsGroup(group, SettingManuallySpecifySchema, false);
            ApplySchemaOverride = GetSettingFromSettingsGroup(group, SettingApplySchemaOverride, false);
            string schemas = GetSettingFromSettingsGroup(group, SettingSchemaLocation, string.Empty);
            // Empty pieces are dropped: a stored "a.xsd||b.xsd" gives ["a.xsd", "b.xsd"], and an
            // empty string, which Split turns into one empty piece, gives an empty list.
            SchemaLocation.AddRange(schemas.Split('|').Where(path => path.Length > 0));
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingValidateDuringFileDetection, ValidateDuringFileDetection, false);
            UpdateSettingInSettingsGroup(group, SettingValidateDuringTranslation, ValidateDuringTranslation, false);
            UpdateSettingInSettingsGroup(group, SettingTreatAllWarningsAsParseErrors, TreatAllWarningsAsParseErrors, false);
            UpdateSettingInSettingsGroup(group, SettingReportNoDtdOrSchema, ReportWarningIfNoDTDOrSchemaFound, false);
            UpdateSettingInSettingsGroup(group, SettingManuallySpecifySchema, ManuallySpecifySchema, false);
            UpdateSettingInSettingsGroup(group, SettingApplySchemaOverride, ApplySchemaOverride, false);
            // Joined with '|', the inverse of the split in Populate; an empty list joins to the
            // empty string, the same value as the default given here.
            UpdateSettingInSettingsGroup(group, SettingSchemaLocation, string.Join("|", SchemaLocation), string.Empty);
        }
    }
}
