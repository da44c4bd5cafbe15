using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the analysis task: what is reported and which segments are exported.
    /// </summary>
    public class AnalysisTaskSettings : SettingsGroup
    {
        private const string ReportCrossFileRepetitionsSetting = "ReportCrossFileRepetitions";
        private const string ReportInternalFuzzyMatchLeverageSetting = "ReportInternalFuzzyMatchLeverage";
        private const string ReportLockedSegmentsSeparatelySetting = "ReportLockedSegmentsSeparately";
        private const string ExcludeLockedSegmentsSetting = "ExcludeLockedSegments";
        private const string CreateReportSetting = "CreateReport";
        private const string ExportFrequentSegmentsSetting = "ExportFrequentSegments";
        private const string FrequentSegmentsNoOfOccurrencesSetting = "FrequentSegmentsNoOfOccurrences";
        private const string ExportUnknownSegmentsSetting = "ExportUnknownSegments";
        private const string UnknownSegmentsMaximumMatchValueSetting = "UnknownSegmentsMaximumMatchValue";

        /// <summary>
        /// Whether repetitions across files are reported apart from those within a file.
        /// </summary>
        public Setting<bool> ReportCrossFileRepetitions
        {
            get { return GetSetting<bool>(ReportCrossFileRepetitionsSetting); }
        }

        /// <summary>
        /// Whether segments are also matched against the segments analysed before them.
        /// </summary>
        public Setting<bool> ReportInternalFuzzyMatchLeverage
        {
            get { return GetSetting<bool>(ReportInternalFuzzyMatchLeverageSetting); }
        }

        /// <summary>
        /// Whether locked segments are counted in a category of their own.
        /// </summary>
        public Setting<bool> ReportLockedSegmentsSeparately
        {
            get { return GetSetting<bool>(ReportLockedSegmentsSeparatelySetting); }
        }

        /// <summary>
        /// Whether locked segments are left out of the counts.
        /// </summary>
        public Setting<bool> ExcludeLockedSegments
        {
            get { return GetSetting<bool>(ExcludeLockedSegmentsSetting); }
        }

        /// <summary>
        /// Whether the task writes a report for the language direction.
        /// </summary>
        public Setting<bool> CreateReport
        {
            get { return GetSetting<bool>(CreateReportSetting); }
        }

        /// <summary>
        /// Whether segments that occur often are exported.
        /// </summary>
        public Setting<bool> ExportFrequentSegments
        {
            get { return GetSetting<bool>(ExportFrequentSegmentsSetting); }
        }

        /// <summary>
        /// How often a segment occurs before it is exported as frequent.
        /// </summary>
        public Setting<int> FrequentSegmentsNoOfOccurrences
        {
            get { return GetSetting<int>(FrequentSegmentsNoOfOccurrencesSetting); }
        }

        /// <summary>
        /// Whether segments without a good enough match are exported.
        /// </summary>
        public Setting<bool> ExportUnknownSegments
        {
            get { return GetSetting<bool>(ExportUnknownSegmentsSetting); }
        }

        /// <summary>
        /// The best match score a segment may have and still be exported as unknown.
        /// </summary>
        public Setting<int> UnknownSegmentsMaximumMatchValue
        {
            get { return GetSetting<int>(UnknownSegmentsMaximumMatchValueSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case ReportCrossFileRepetitionsSetting:
                    return false;
                case ReportInternalFuzzyMatchLeverageSetting:
                    return false;
                case ReportLockedSegmentsSeparatelySetting:
                    return false;
                case ExcludeLockedSegmentsSetting:
                    return false;
                case CreateReportSetting:
                    return true;
                case ExportFrequentSegmentsSetting:
                    return false;
                case FrequentSegmentsNoOfOccurrencesSetting:
                    return 5;
                case ExportUnknownSegmentsSetting:
                    return false;
                case UnknownSegmentsMaximumMatchValueSetting:
                    return 74;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
