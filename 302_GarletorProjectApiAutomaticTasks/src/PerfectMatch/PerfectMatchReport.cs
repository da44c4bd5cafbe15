/*
 * Gathers perfect match counts per file while a task runs and turns them into one XML report per
 * target language. AddFileResult groups each file's counts under its target language and adds them
 * to an overall running total. BuildReport measures the run time since construction. For each
 * language it builds a task element with task info, one element per file and a batch total, then
 * passes it to the executing task's CreateReport. Project and customer details come from the first
 * task file's project, and settings come from the first file added. The class does no locking of
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.PerfectMatch
{
    internal class PerfectMatchReport
    {
        /// <summary>
        /// Filled on the first AddFileResult. Reports are built only for languages that have
        /// results, so it is always set by the time CreateSettingsElement reads it.
        /// </summary>
        private PerfectMatchTaskSettings _perfectMatchTaskSettings;
        /// <summary>
        /// Running sum over every file and language, updated in AddFileResult.
        /// </summary>
        private readonly PerfectMatchCountData _totalCount = new PerfectMatchCountData();
        private readonly DateTime? _taskStarted;
        private TimeSpan? _taskRunTime;
        private readonly IExecutingAutomaticTask _executingAutomaticTask;

        // don't change the structure for target language level data (only breakdown by file)
        // otherwise report creation breaks
        private readonly Dictionary<Language, List<PerfectMatchFileAndCountData>> _perfectMatchCountData =
            new Dictionary<Language, List<PerfectMatchFileAndCountData>>();

        public PerfectMatchReport(IExecutingAutomaticTask executingAutomaticTask)
        {
            _executingAutomaticTask = executingAutomaticTask;
            // The start time is taken here, so the reported run time covers the span from report
            // creation to BuildReport.
            _taskStarted = DateTime.Now;
        }

        /// <summary>
        /// Example: a French file with 100 segments and 40 transferred, then another French file
        /// with 50 and 10, leaves two entries under French. The French batch total becomes 150
        /// segments and 50 transferred.
        /// </summary>
        public void AddFileResult(int totalSegments, int transferredSegments, ITranslatableFile translatableFile)
        {
            if (_perfectMatchTaskSettings == null)
            {
                // The settings are read from the first file's project and reused for the whole
                // report.
                _perfectMatchTaskSettings = translatableFile.Project.Settings.GetSettingsGroup<PerfectMatchTaskSettings>();
            }

            var countData = new PerfectMatchFileAndCountData(totalSegments, transferredSegments, translatableFile);

            List<PerfectMatchFileAndCountData> targetCountData = null;

            // The first file for a target language creates that language's list; later files
            // append to it.
            if (_perfectMatchCountData.TryGetValue(translatableFile.LanguageDirection.TargetLanguage, out targetCountData))
            {
                targetCountData.Add(countData);
            }
            else
            {
                targetCountData = new List<PerfectMatchFileAndCountData>();
                targetCountData.Add(countData);

                _perfectMatchCountData.Add(translatableFile.LanguageDirection.TargetLanguage, targetCountData);
            }

            _totalCount.TotalSegments += totalSegments;
            _totalCount.PerfectMatches += transferredSegments;
        }

        private IProject Project
        {
            get { return _executingAutomaticTask.Files[0].ProjectFile.Project; }
        }

        public void BuildReport()
        {
            // Subtracting from the nullable start time yields a nullable TimeSpan, which
            // FormatTaskRunTime formats.
            _taskRunTime = DateTime.Now - _taskStarted; 

            foreach (KeyValuePair<Language, List<PerfectMatchFileAndCountData>> item in _perfectMatchCountData)
            {
                BuildReportForLanguage(item.Key, item.Value);
            }
        }

        private void BuildReportForLanguage(Language language, List<PerfectMatchFileAndCountData> countDataList)
        {
            // Languages with no file results produce no report.
            if (countDataList == null || !countDataList.Any())
            {
                return;
            }

            XElement element = CreateTaskElement(language, countDataList);
            ILanguageDirection languageDirection = null;
            // The language direction of the first file stands for the whole language report.
            if (countDataList[0].TranslatableFile != null)
            {
                languageDirection = countDataList[0].TranslatableFile.LanguageDirection;
            }

            // The report is filed under the first task template, using the serialized XML as its
            // content.
            _executingAutomaticTask.CreateReport(_executingAutomaticTask.TaskTemplates[0], StringResources.PMReport_Name, StringResources.PMReport_Description, element.ToString(SaveOptions.None), languageDirection);
        }

        /// <summary>
        /// Assembles the task element, named PerfectMatch, with its task info, one file element per
        /// entry, and a batchTotal that wraps the summed perfectMatch element.
        /// </summary>
        private XElement CreateTaskElement(Language language, List<PerfectMatchFileAndCountData> countDataList)
        {
            return new XElement(TaskReportXmlConstants.Task,
                new XAttribute(TaskReportXmlConstants.Name, PerfectMatchReportXmlTaskConstants.PMSetting_TaskName),
                CreateTaskInfo(language),
                CreateFileElement(countDataList),
                new XElement(TaskReportXmlConstants.BatchTotal, CreateTotalElement(countDataList)));
        }

        /// <summary>
        /// The start time is formatted with the Windows region culture. Project, settings, customer
        /// and language become child elements; a null customer element is simply left out by
        /// XElement.
        /// </summary>
        private XElement CreateTaskInfo(Language language)
        {
            return new XElement(TaskReportXmlConstants.TaskInfo,
                new XAttribute(TaskReportXmlConstants.TaskId, _executingAutomaticTask.Id),
                new XAttribute(TaskReportXmlConstants.RunAt, _taskStarted.HasValue ? _taskStarted.Value.ToString(DateTimeUtil.WindowsRegionCulture) : _taskStarted.ToString()),
                new XAttribute(TaskReportXmlConstants.RunTime, AutomaticTaskHelper.FormatTaskRunTime(_taskRunTime)),
                CreateProjectElement(),
                CreateSettingsElement(),
                CreateCustomerElement(),
                CreateLanguageElement(language));
        }

        /// <summary>
        /// For each file this writes its in-project path, its bilingual reference file name, its
        /// GUID and its own counts. PerfectMatchTask only processes files that have a reference
        /// file.
        /// </summary>
        private IEnumerable<XElement> CreateFileElement(List<PerfectMatchFileAndCountData> perfectMatchCountDataList)
        {
            return perfectMatchCountDataList.Select(perfectMatchCountData =>
                new XElement(TaskReportXmlConstants.File,
                    new XAttribute(TaskReportXmlConstants.Name, AutomaticTaskHelper.GetTranslatableFileInProjectPath(perfectMatchCountData.TranslatableFile)),
                    new XAttribute(PerfectMatchReportXmlTaskConstants.PMSettings_ReferenceFile, perfectMatchCountData.TranslatableFile.BilingualReferenceFile.Filename),

                    new XAttribute(TaskReportXmlConstants.Guid, perfectMatchCountData.TranslatableFile.Guid),
                    CreateTotalElement(perfectMatchCountData)));
        }

        /// <summary>
        /// Identifies the language by its LCID and display name.
        /// </summary>
        private XElement CreateLanguageElement(Language language)
        {
            return new XElement(TaskReportXmlConstants.Language,
                new XAttribute(TaskReportXmlConstants.Lcid, language.CultureInfo.LCID),
                new XAttribute(TaskReportXmlConstants.Name, language.DisplayName));
        }

        /// <summary>
        /// transferMode is "yes" when MarkAsPerfectMatchAndLock is on and "no" otherwise.
        /// </summary>
        private XElement CreateSettingsElement()
        {
            return new XElement("settings",
                new XAttribute(PerfectMatchReportXmlTaskConstants.PMSettings_TransferMode, _perfectMatchTaskSettings.MarkAsPerfectMatchAndLock.Value ? "yes" : "no"));
        }

        /// <summary>
        /// The project GUID is written as the project number. DueDate is left out when it equals
        /// DateTime.MaxValue, because XElement ignores null content.
        /// </summary>
        private XElement CreateProjectElement()
        {
            return new XElement(TaskReportXmlConstants.Project,
                new XAttribute(TaskReportXmlConstants.Name, Project.Name),
                new XAttribute(TaskReportXmlConstants.Number, Project.Guid),
                Project.DueDate != DateTime.MaxValue ? new XAttribute(TaskReportXmlConstants.DueDate, Project.DueDate.ToString(DateTimeUtil.WindowsRegionCulture)) : null);
        }

        /// <summary>
        /// There is no customer element when the project has no customer or the name is empty.
        /// Email is added only when it is not empty.
        /// </summary>
        private XElement CreateCustomerElement()
        {
            if (Project.Customer == null || string.IsNullOrEmpty(Project.Customer.Name))
            {
                return null;
            }

            return new XElement(TaskReportXmlConstants.Customer,
                new XAttribute(TaskReportXmlConstants.Name, Project.Customer.Name),
                string.IsNullOrEmpty(Project.Customer.Email) ? null : new XAttribute(TaskReportXmlConstants.Email, Project.Customer.Email));
        }

        /// <summary>
        /// Sums the per-file counts, for example 100+50 segments and 40+10 matches giving 150 and
        /// 50, then writes them as one total.
        /// </summary>
        private XElement CreateTotalElement(List<PerfectMatchFileAndCountData> countDataList)
        {
            var countData = new PerfectMatchCountData();

            foreach (var perfectMatchCountData in countDataList)
            {
                countData.PerfectMatches += perfectMatchCountData.PerfectMatches;
                countData.TotalSegments += perfectMatchCountData.TotalSegments;
            }

            return CreateTotalElement(countData);
        }

        /// <summary>
        /// PerfectMatches is written under the transferredSegments attribute, next to
        /// totalSegments.
        /// </summary>
        private XElement CreateTotalElement(PerfectMatchCountData perfectMatchCountData)
        {
            return new XElement(PerfectMatchReportXmlTaskConstants.PMSettings_PerfectMatch,
                new XAttribute(PerfectMatchReportXmlTaskConstants.PMSettings_TotalSegments, perfectMatchCountData.TotalSegments),
                new XAttribute(PerfectMatchReportXmlTaskConstants.PMSettings_TransferredSegments, perfectMatchCountData.PerfectMatches));
        }
    }
}
