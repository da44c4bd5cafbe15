/*
 * Builds the XML data of a TM update report on the base report's document. The task info element
 * gets the update settings and one element per translation provider, while the root gets per-file
 * count elements and a batch total. Every count block is an updateTm element holding six entries:
 * the five buckets of UpdateTmCounts plus their total. Merged files get their own block plus a
 * mergedFiles child listing each part file's counts.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Abstract class which represents the update TM report
    /// </summary>
    internal class AbstractUpdateTmTaskReport : AbstractTaskReport
    {
        /// <summary>
        /// Passes the task name, description and language direction to the base report unchanged;
        /// the subclasses fix the name and description.
        /// </summary>
        public AbstractUpdateTmTaskReport(string taskName, string taskDescription, ILanguageDirection languageDirection)
            : base(taskName, taskDescription, languageDirection)
        {
        }

        /// <summary>
        /// Each flag is written as a yes/no attribute and the different-target option as localized
        /// text. The settings element is appended under the task info element, so calling this
        /// twice adds two settings elements.
        /// </summary>
        public void AddSettings(Settings.TranslationMemoryUpdateTaskSettings updateSettings)
        {
            XmlElement settingsChildNode = _xmlDom.CreateElement("settings");
            this.AddAttribute(settingsChildNode, "updateWithUnspecifiedSegments", updateSettings.UpdateWithUnspecifiedSegments ? "yes" : "no");
            this.AddAttribute(settingsChildNode, "updateWithDraftSegments", updateSettings.UpdateWithDraftSegments ? "yes" : "no");
            this.AddAttribute(settingsChildNode, "updateWithTranslatedSegments", updateSettings.UpdateWithTranslatedSegments ? "yes" : "no");
            this.AddAttribute(settingsChildNode, "updateWithApprovedTranslationSegments", updateSettings.UpdateWithApprovedTranslationSegments ? "yes" : "no");
            this.AddAttribute(settingsChildNode, "updateWithRejectedTranslationSegments", updateSettings.UpdateWithRejectedTranslationSegments ? "yes" : "no");
            this.AddAttribute(settingsChildNode, "updateWithApprovedSignOffSegments", updateSettings.UpdateWithApprovedSignOffSegments ? "yes" : "no");
            this.AddAttribute(settingsChildNode, "updateWithRejectedSignOffSegments", updateSettings.UpdateWithRejectedSignOffSegments ? "yes" : "no");
            this.AddAttribute(settingsChildNode, "differentTargetOption", GetDifferentTargetOptionValue(updateSettings));
            this.AddAttribute(settingsChildNode, "useTmUserIdOption", updateSettings.UseTmUserIdOption ? "yes" : "no");
            GetTaskInfoElement().AppendChild(settingsChildNode);
        }

        /// <summary>
        /// Returns the report string of the options mentioned in the update tm task settings
        /// </summary>
        private string GetDifferentTargetOptionValue(TranslationMemoryUpdateTaskSettings tmUpdateSettings)
        {
            // Maps each known import option to its localized report text; any other value yields
            // null for the attribute.
            switch (tmUpdateSettings.TmImportOptions.Value)
            {
                case TmImportOption.AddNewTranslation:
                    return StringResources.UpdateTmReport_AddNewTranslation;

                case TmImportOption.OverwriteExistingTranslation:
                    return StringResources.UpdateTmReport_OverwriteExistingTranslation;

                case TmImportOption.LeaveUnchangedTranslation:
                    return StringResources.UpdateTmReport_LeaveUnchangedTranslation;

                case TmImportOption.KeepMostRecentTranslation:
                    return StringResources.UpdateTmReport_KeepMostRecentTranslation;

                case TmImportOption.MergeTranslation:
                    return StringResources.UpdateTmReport_MergeTranslation;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes one file's counts as an updateTm element inside a file statistics entry on the
        /// document root. It passes false as the last argument, whereas merged part files pass
        /// true.
        /// </summary>
        public void AddFileResult(string projectFilename, System.Guid projectFileGuid, UpdateTmCounts counts)
        {
            XmlElement countElement = _xmlDom.CreateElement("updateTm");
            AddCounts(countElement, counts);
            AddFileStatistics(_xmlDom.DocumentElement, projectFilename, projectFileGuid, countElement, false);
        }

        /// <summary>
        /// The merged file's total goes into its own statistics entry on the root. Each part file
        /// gets an entry inside mergedFiles with its own filename, an empty Guid and the true flag.
        /// With two parts, the root gains one file entry whose mergedFiles child holds two entries.
        /// </summary>
        public void AddMergedFileResults(string projectFilename, System.Guid projectFileGuid, UpdateTmCounts totalCounts, List<UpdateTmFileCounts> fileWordCounts)
        {
            XmlElement countElement = _xmlDom.CreateElement("updateTm");
            AddCounts(countElement, totalCounts);

            //create a merged files element
            XmlElement mergedFilesTag = _xmlDom.CreateElement("mergedFiles");
            //and attach file info elements as children
            foreach (var fileCounts in fileWordCounts)
            {
                //count statistics
                XmlElement mergedFileCountElement = _xmlDom.CreateElement("updateTm");
                AddCounts(mergedFileCountElement, fileCounts);
                AddFileStatistics(mergedFilesTag, fileCounts.Filename, System.Guid.Empty, mergedFileCountElement, true);

            }
            //attach merged files info to file info statistics for merged file
            XmlElement mergedFileStatsElement = AddFileStatistics(_xmlDom.DocumentElement, projectFilename, projectFileGuid, countElement, false);
            mergedFileStatsElement.AppendChild(mergedFilesTag);
        }

        /// <summary>
        /// Returns without writing when the document or its root is missing; otherwise appends one
        /// batch-total element, holding an updateTm count block, to the root.
        /// </summary>
        public void AddBatchResult(UpdateTmCounts totalWordCounts)
        {
            if (_xmlDom == null || _xmlDom.DocumentElement == null)
            {
                return;
            }
            
            //create a batch stats element and add to the report
            XmlElement batchStatsElement = _xmlDom.CreateElement(TaskReportXmlConstants.BatchTotal);
            XmlElement updateTmElement = _xmlDom.CreateElement("updateTm");
            AddCounts(updateTmElement, totalWordCounts);
            batchStatsElement.AppendChild(updateTmElement);
            _xmlDom.DocumentElement.AppendChild(batchStatsElement);
        }

        /// <summary>
        /// Total is summed from the other five buckets at read time, so it always matches them. For
        /// example, 3 added, 2 updated, 1 unchanged and nothing in errors or not included gives 6.
        /// </summary>
        private void AddCounts(XmlElement statsElement, UpdateTmCounts counts)
        {
            AddResultElement(statsElement, "added", counts.Added);
            AddResultElement(statsElement, "updated", counts.Updated);
            AddResultElement(statsElement, "unchanged", counts.Unchanged);
            AddResultElement(statsElement, "errors", counts.Errors);
            AddResultElement(statsElement, "notIncluded", counts.NotIncluded);
            AddResultElement(statsElement, "total", counts.Total);
        }

        /// <summary>
        /// Provider names arrive as one comma-separated string. Empty pieces are dropped but names
        /// are not trimmed, so A,,B gives A and B while A, B gives A and a name with a leading
        /// space. A null or empty string adds nothing.
        /// </summary>
        public override void AddTranslationProviderInfo(Implementation.ProjectCascade projectCascade)
        {
            string translationProviderName = projectCascade.GetTranslationProviderNames();

            if (string.IsNullOrEmpty(translationProviderName))
            {
                return;
            }

            string[] translationprovidernameSplit = translationProviderName.Split(new char[] { ',' },
                System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string name in translationprovidernameSplit)
            {
                XmlElement tm = _xmlDom.CreateElement(TaskReportXmlConstants.TranslationProvider);
                AddAttribute(tm, "name", name);
                GetTaskInfoElement().AppendChild(tm);
            }
        }
    }
}
