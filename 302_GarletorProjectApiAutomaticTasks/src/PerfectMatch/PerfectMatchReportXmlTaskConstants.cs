/*
 * Defines the element, attribute and value names used in the perfect match report XML, extending
 * the shared task report names. They cover the perfectMatch totals element with its totalSegments
 * and transferredSegments attributes, the transferMode and referenceFile attributes, the task
 * name, and two transfer-mode descriptions.
 */
namespace Garletor.ProjectApi.AutomaticTasks.PerfectMatch
{
    internal class PerfectMatchReportXmlTaskConstants : TaskReportXmlConstants
    {
        #region Task Categories and Names

        public const string PMSettings_PerfectMatch = "perfectMatch";
        public const string PMSettings_TotalSegments = "totalSegments";
        public const string PMSettings_TransferredSegments = "transferredSegments";

        #endregion

        #region Attribute Names

        public const string PMSettings_TransferMode = "transferMode";
        public const string PMSettings_ReferenceFile = "referenceFile";

        #endregion

        #region Attribute Values

        public const string PMSetting_TaskName = "PerfectMatch";
        public const string PMSetting_ModeTransferandLock = "Transfer as PerfectMatch and Lock";
        public const string PMSettings_ModeTransferandRetainStatus = "Transfer and retain source status";

        #endregion
    }
}
