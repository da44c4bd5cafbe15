/*
 * Builds a translation-count XML report for each language direction once a content-processing task
 * has run. While files are processed, converter setup and file completion are forwarded to one
 * ConfirmationLevelStatisticsContentProcessorHelper that gathers confirmation statistics.
 * TaskComplete then runs the base completion and CreateReports, which walks the helper's
 * statistics by language direction and hands a report to Task.CreateReport where that direction's
 * TranslationCountSettings ask for one. The XML is built top-down: task info, one file element per
 * statistics processor, and a batch total, each statistics block listing counts per confirmation
 * level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.TranslationCount
{
    public class TranslationCountTask : AbstractContentProcessorTaskImplementation
    {
        /// <summary>
        /// Shared across the whole task: it is fed file by file through ConfigureConverter and
        /// FileComplete, and read only in CreateReports after TaskComplete.
        /// </summary>
        private readonly ConfirmationLevelStatisticsContentProcessorHelper _confirmationLevelStatistics;
        /// <summary>
        /// Set when the task object is constructed, so every report's RunAt shows that moment
        /// rather than the time the reports are written.
        /// </summary>
        private readonly DateTime _runAt = DateTime.Now;
    
        #region Public Methods

        public TranslationCountTask()
        {
            _confirmationLevelStatistics = new ConfirmationLevelStatisticsContentProcessorHelper();
        }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, FileTypeSupport.Framework.IntegrationApi.IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);
            // The base is configured first; the helper then gets the same converter plus the
            // tokenizer that base.GetTokenizer returns for this file.
            _confirmationLevelStatistics.ConfigureConverter(executingTaskFile, multiFileConverter, base.GetTokenizer(executingTaskFile));
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, Garletor.FileTypeSupport.Framework.IntegrationApi.IMultiFileConverter multiFileConverter)
        {
            // File completion goes only to the helper; the base FileComplete is not called.
            _confirmationLevelStatistics.FileComplete(executingTaskFile, multiFileConverter);
            return new FileContentProcessingResult(false);
        }

        public override void TaskComplete()
        {
            base.TaskComplete();
            // CheckCancel runs after base completion and before any report; CreateReports calls it
            // again before each language direction.
            CheckCancel();
            CreateReports();
        }

        #endregion

        #region Private Methods

        private void CreateReports()
        {
            // Each entry pairs a language direction with its list of statistics processors, one
            // per file element in that report; with no entries, no report is created.
            foreach (var languageStatisticsKeyValuePair in _confirmationLevelStatistics.ConfirmationLevelStatistics)
            {
                var languageDirection = languageStatisticsKeyValuePair.Key;
                var translationCountSettings = languageDirection.Settings.GetSettingsGroup<TranslationCountSettings>();

                CheckCancel();
                // A report is made only when the direction's settings hold a
                // TranslationCountSettings group whose CreateReport converts to true; a missing
                // group skips the direction without error.
                if (translationCountSettings != null && (bool)translationCountSettings.CreateReport)
                {
                    Task.CreateReport(TaskTemplate,
                        StringResources.TranslationCountReport_Title,
                        StringResources.TranslationCountReport_Description,
                        CreateTranslationCountReportData(languageStatisticsKeyValuePair.Key,
                            languageStatisticsKeyValuePair.Value),
                        languageStatisticsKeyValuePair.Key);
                }
            }
        }

        private string CreateTranslationCountReportData(ILanguageDirection languageDirection, List<ConfirmationStatisticsProcessor> processorList)
        {
            // Totals across the whole direction, used for the BatchTotal element after the
            // per-file elements.
            var languageStatistics = _confirmationLevelStatistics.GetLanguageStatistics(languageDirection);
            // Children in order: task info, one file element per processor in list order, then
            // BatchTotal wrapping the direction totals.
            var requestElement = new System.Xml.Linq.XElement(TaskReportXmlConstants.Task,
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Name, "translationcount"),
                CreateTaskInfo(languageDirection),
                processorList.Select((processor) => CreateFileElement(languageDirection, processor)),
                new System.Xml.Linq.XElement(TaskReportXmlConstants.BatchTotal,CreateConfirmationStatisticsElement(languageDirection, languageStatistics)));

            // DisableFormatting writes the XML on one line without indentation.
            return requestElement.ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
        }

        private System.Xml.Linq.XElement CreateFileElement(ILanguageDirection languageDirection, ConfirmationStatisticsProcessor processor)
        {
            // Name and Guid come from the processor's main file. The merged-files child appears
            // only when that file is an IMergedTranslatableFile; otherwise null is passed, which
            // LINQ to XML ignores.
            return new System.Xml.Linq.XElement(TaskReportXmlConstants.File,
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Name, processor.MainTranslatableFile.Filename),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Guid, processor.MainTranslatableFile.Guid),
                CreateConfirmationStatisticsElement(languageDirection, processor.TotalConfirmationStatistics),
                processor.MainTranslatableFile is IMergedTranslatableFile ? CreateMergeFilesElement(languageDirection, processor) : null);
        }

        private System.Xml.Linq.XElement CreateMergeFilesElement(ILanguageDirection languageDirection, ConfirmationStatisticsProcessor processor)
        {
            var mergedFilesElement = new System.Xml.Linq.XElement("mergedFiles");
            // TranslatableFiles and FileConfirmationStatistics are read by the same index, so
            // statistics entry i must belong to file i and that array must be at least as long.
            // Names join PathInProject and Filename, e.g. "Docs" and "a.docx" give "Docs\a.docx"
            // on Windows.
            for (int i = 0; i < processor.TranslatableFiles.Length; i++)
            {
                mergedFilesElement.Add(new System.Xml.Linq.XElement(TaskReportXmlConstants.MergedFile,
                    new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Name, System.IO.Path.Combine(processor.TranslatableFiles[i].PathInProject, processor.TranslatableFiles[i].Filename)),
                    CreateConfirmationStatisticsElement(languageDirection, processor.FileConfirmationStatistics[i])));
            }
            return mergedFilesElement;
        }

        private System.Xml.Linq.XElement CreateConfirmationStatisticsElement(ILanguageDirection languageDirection, ConfirmationStatistics confirmationStatistics)
        {
            // Status and combined level are written via ToString, and percentComplete is the
            // percentage by segments. Seven children follow, one per confirmation level in fixed
            // order, each named after the enum value (e.g. "Draft"), and last a "total" child.
            return new System.Xml.Linq.XElement("confirmationStatistics",
                new System.Xml.Linq.XAttribute("status", confirmationStatistics.Status.ToString()),
                new System.Xml.Linq.XAttribute("percentComplete", confirmationStatistics.PercentCompleteBySegments),
                new System.Xml.Linq.XAttribute("combinedConfirmationLevel", confirmationStatistics.CombinedConfirmationLevel.ToString()),
                CreateConfirmationStatistic(ConfirmationLevel.ApprovedSignOff, confirmationStatistics[ConfirmationLevel.ApprovedSignOff], languageDirection),
                CreateConfirmationStatistic(ConfirmationLevel.ApprovedTranslation, confirmationStatistics[ConfirmationLevel.ApprovedTranslation], languageDirection),
                CreateConfirmationStatistic(ConfirmationLevel.Draft, confirmationStatistics[ConfirmationLevel.Draft], languageDirection),
                CreateConfirmationStatistic(ConfirmationLevel.RejectedSignOff, confirmationStatistics[ConfirmationLevel.RejectedSignOff], languageDirection),
                CreateConfirmationStatistic(ConfirmationLevel.RejectedTranslation, confirmationStatistics[ConfirmationLevel.RejectedTranslation], languageDirection),
                CreateConfirmationStatistic(ConfirmationLevel.Translated, confirmationStatistics[ConfirmationLevel.Translated], languageDirection),
                CreateConfirmationStatistic(ConfirmationLevel.Unspecified, confirmationStatistics[ConfirmationLevel.Unspecified], languageDirection),
                CreateConfirmationStatisticsTotalElement(confirmationStatistics.Total, languageDirection));
        }

        private System.Xml.Linq.XElement CreateConfirmationStatisticsTotalElement(ICountData totals, ILanguageDirection languageDirection)
        {
            var attributes = new List<System.Xml.Linq.XAttribute>
            {
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Segments, totals.Segments),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Characters, totals.Characters),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Placeables, totals.Placeables),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Tags, totals.Tags),
            };

            // Words is appended after the initialiser, so attributes run segments, characters,
            // placeables, tags, words.
            attributes.Add(new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Words, totals.Words));

            return new System.Xml.Linq.XElement("total", attributes.ToArray());
        }

        private System.Xml.Linq.XElement CreateConfirmationStatistic(ConfirmationLevel confirmationLevel, ICountData countData, ILanguageDirection languageDirection)
        {
            var attributes = new List<System.Xml.Linq.XAttribute>
            {
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Segments, countData.Segments),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Characters, countData.Characters),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Placeables, countData.Placeables),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Tags, countData.Tags),
            };
            attributes.Add(new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Words, countData.Words));

            // The element name is the enum member name, so renaming a ConfirmationLevel member
            // changes the report XML.
            return new System.Xml.Linq.XElement(confirmationLevel.ToString(), attributes.ToArray());
        }

        private System.Xml.Linq.XElement CreateTaskInfo(ILanguageDirection languageDirection)
        {
            return new System.Xml.Linq.XElement(TaskReportXmlConstants.TaskInfo,
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.TaskId, Task.Id),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.RunAt, _runAt.ToString(DateTimeUtil.WindowsRegionCulture)),
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.RunTime, AutomaticTaskHelper.FormatTaskRunTime(TaskRunTime)),
                new System.Xml.Linq.XElement(TaskReportXmlConstants.Project,
                    new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Name, CurrentProject.Name),
                    new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Number, CurrentProject.Guid),
                    CurrentProject.DueDate != DateTime.MaxValue ? new System.Xml.Linq.XAttribute(TaskReportXmlConstants.DueDate, CurrentProject.DueDate.ToString()) : null),
                new System.Xml.Linq.XElement(TaskReportXmlConstants.Language,
                    new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Lcid, languageDirection.TargetLanguage.CultureInfo.LCID),
                    new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Name, languageDirection.TargetLanguage.DisplayName)),
                CreateCustomerElement()
            );
        }

        private System.Xml.Linq.XElement CreateCustomerElement()
        {
            // No customer element when the project has no customer or its name is null or empty;
            // the returned null leaves it out of taskInfo.
            if (CurrentProject.Customer == null || string.IsNullOrEmpty(CurrentProject.Customer.Name))
            {
                return null;
            }
            return new System.Xml.Linq.XElement(TaskReportXmlConstants.Customer,
                new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Name, CurrentProject.Customer.Name),
                string.IsNullOrEmpty(CurrentProject.Customer.Email) ? null : new System.Xml.Linq.XAttribute(TaskReportXmlConstants.Email, CurrentProject.Customer.Email));
        }

        #endregion
    }
}
