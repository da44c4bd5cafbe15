using System;
using System.Globalization;
using System.Xml;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// The XML report of a task for one language direction: a <c>task</c> element named after the report,
    /// whose <c>taskInfo</c> tells when the task ran, on which project, language and translation
    /// providers, and with which settings; the reports add a <c>file</c> element with the counts of each
    /// file, and a <c>batchTotal</c>.
    /// </summary>
    public abstract class AbstractTaskReport
    {
        private const string YesValue = "yes";
        private const string NoValue = "no";

        protected readonly XmlDocument _xmlDom;

        protected AbstractTaskReport(string name, string description, ILanguageDirection languageDirection)
        {
            Name = name;
            Description = description;
            LanguageDirection = languageDirection;
            _xmlDom = new XmlDocument();
            XmlElement taskElement = _xmlDom.CreateElement(TaskReportXmlConstants.Task);
            AddAttribute(taskElement, TaskReportXmlConstants.Name, name);
            _xmlDom.AppendChild(taskElement);
        }

        /// <summary>
        /// The report's name: the name of its task element, and of the count elements of its files.
        /// </summary>
        public string Name { get; private set; }

        public string Description { get; private set; }

        public ILanguageDirection LanguageDirection { get; private set; }

        /// <summary>
        /// The report as the project keeps it.
        /// </summary>
        public string Data
        {
            get { return _xmlDom.OuterXml; }
        }

        /// <summary>
        /// Writes when and on what the task ran: the task, the project, the target language, the
        /// project's customer, and the translation providers of the cascade.
        /// </summary>
        public void AddReportPreamble(TaskId taskId, IProject project, ProjectCascade cascade)
        {
            XmlElement taskInfo = GetTaskInfoElement();
            AddAttribute(taskInfo, TaskReportXmlConstants.TaskId, taskId.ToString());
            AddAttribute(taskInfo, TaskReportXmlConstants.RunAt, DateTime.Now.ToString(DateTimeUtil.WindowsRegionCulture));

            XmlElement projectElement = _xmlDom.CreateElement(TaskReportXmlConstants.Project);
            AddAttribute(projectElement, TaskReportXmlConstants.Name, project.Name);
            AddAttribute(projectElement, TaskReportXmlConstants.Number, project.Guid.ToString());
            if (project.DueDate != DateTime.MaxValue)
            {
                AddAttribute(projectElement, TaskReportXmlConstants.DueDate, project.DueDate.ToString(DateTimeUtil.WindowsRegionCulture));
            }
            taskInfo.AppendChild(projectElement);

            XmlElement languageElement = _xmlDom.CreateElement(TaskReportXmlConstants.Language);
            AddAttribute(languageElement, TaskReportXmlConstants.Lcid, LanguageDirection.TargetLanguage.CultureInfo.LCID.ToString(CultureInfo.InvariantCulture));
            AddAttribute(languageElement, TaskReportXmlConstants.Name, LanguageDirection.TargetLanguage.DisplayName);
            taskInfo.AppendChild(languageElement);

            // Without a customer name there is no customer element; an empty e-mail leaves out only that attribute.
            if (project.Customer != null && !string.IsNullOrEmpty(project.Customer.Name))
            {
                XmlElement customerElement = _xmlDom.CreateElement(TaskReportXmlConstants.Customer);
                AddAttribute(customerElement, TaskReportXmlConstants.Name, project.Customer.Name);
                if (!string.IsNullOrEmpty(project.Customer.Email))
                {
                    AddAttribute(customerElement, TaskReportXmlConstants.Email, project.Customer.Email);
                }
                taskInfo.AppendChild(customerElement);
            }

            if (cascade != null)
            {
                AddTranslationProviderInfo(cascade);
            }
        }

        /// <summary>
        /// One <c>tm</c> element for each translation provider of the cascade that has a name.
        /// </summary>
        public virtual void AddTranslationProviderInfo(ProjectCascade projectCascade)
        {
            foreach (ProjectCascadeEntry entry in projectCascade.CascadeEntries)
            {
                string providerName = LanguageDirectionHelper.GetTranslationProviderName(entry.ProjectCascadeEntryData.TranslationProviderItem);
                if (!string.IsNullOrEmpty(providerName))
                {
                    XmlElement tmElement = _xmlDom.CreateElement(TaskReportXmlConstants.TranslationProvider);
                    AddAttribute(tmElement, TaskReportXmlConstants.Name, providerName);
                    GetTaskInfoElement().AppendChild(tmElement);
                }
            }
        }

        /// <summary>
        /// How long the task ran, in words; nothing when it did not finish.
        /// </summary>
        public void AddTaskRunTime(TimeSpan? taskRunTime)
        {
            if (!taskRunTime.HasValue)
            {
                return;
            }
            TimeSpan runTime = taskRunTime.Value;
            string runTimeText;
            if (runTime.TotalSeconds < 1)
            {
                runTimeText = StringResources.AbstractTaskReport_LessThanOneSecond;
            }
            else if (runTime.TotalMinutes >= 1)
            {
                runTimeText = string.Format(StringResources.AbstractTaskReport_RunTimeFormatWithMinutes, (int)runTime.TotalMinutes, runTime.Seconds);
            }
            else
            {
                runTimeText = string.Format(StringResources.AbstractTaskReport_RunTimeFormatWithoutMinutes, runTime.Seconds);
            }
            AddAttribute(GetTaskInfoElement(), TaskReportXmlConstants.RunTime, runTimeText);
        }

        /// <summary>
        /// The <c>taskInfo</c> element, made the first child of the task element when first asked for.
        /// </summary>
        protected XmlElement GetTaskInfoElement()
        {
            XmlElement taskElement = _xmlDom.DocumentElement;
            var taskInfo = (XmlElement)taskElement.SelectSingleNode(TaskReportXmlConstants.TaskInfo);
            if (taskInfo == null)
            {
                taskInfo = _xmlDom.CreateElement(TaskReportXmlConstants.TaskInfo);
                taskElement.PrependChild(taskInfo);
            }
            return taskInfo;
        }

        protected void AddAttribute(XmlElement element, string name, string value)
        {
            element.SetAttribute(name, value);
        }

        /// <summary>
        /// An element of the counts of one category.
        /// </summary>
        protected void AddResultElement(XmlElement parent, string name, ICountData counts)
        {
            XmlElement element = _xmlDom.CreateElement(name);
            AddAttribute(element, TaskReportXmlConstants.Segments, counts.Segments.ToString(CultureInfo.InvariantCulture));
            AddAttribute(element, TaskReportXmlConstants.Words, counts.Words.ToString(CultureInfo.InvariantCulture));
            AddAttribute(element, TaskReportXmlConstants.Characters, counts.Characters.ToString(CultureInfo.InvariantCulture));
            AddAttribute(element, TaskReportXmlConstants.Placeables, counts.Placeables.ToString(CultureInfo.InvariantCulture));
            AddAttribute(element, TaskReportXmlConstants.Tags, counts.Tags.ToString(CultureInfo.InvariantCulture));
            parent.AppendChild(element);
        }

        /// <summary>
        /// A <c>file</c> element (a <c>mergedFile</c> one for a file merged into a project file) holding
        /// the file's counts, added to <paramref name="parent"/>; a merged file has no id of its own.
        /// </summary>
        protected XmlElement AddFileStatistics(XmlElement parent, string filename, Guid fileGuid, XmlElement statistics, bool isMergedFile)
        {
            XmlElement fileElement = _xmlDom.CreateElement(isMergedFile ? TaskReportXmlConstants.MergedFile : TaskReportXmlConstants.File);
            AddAttribute(fileElement, TaskReportXmlConstants.Name, filename);
            if (!isMergedFile)
            {
                AddAttribute(fileElement, TaskReportXmlConstants.Guid, fileGuid.ToString());
            }
            fileElement.AppendChild(statistics);
            parent.AppendChild(fileElement);
            return fileElement;
        }

        /// <summary>
        /// The translation memory search and source content settings the task ran with.
        /// </summary>
        protected void AddSettings(XmlElement settingsElement, TranslationMemorySettings tmSettings, SourceContentSettings sourceContentSettings)
        {
            AddAttribute(settingsElement, "minimumMatchValue", tmSettings.TranslationMinimumMatchValue.Value.ToString(CultureInfo.InvariantCulture));
            AddAttribute(settingsElement, "fullSearch", tmSettings.TranslationFullSearch ? YesValue : NoValue);
            AddAttribute(settingsElement, "allowSourceEditing", sourceContentSettings.AllowSourceEditing ? YesValue : NoValue);
            AddAttribute(settingsElement, "allowMergeAcrossParagraphs", sourceContentSettings.AllowMergeAcrossParagraphs ? YesValue : NoValue);
        }

        /// <summary>
        /// Whether the translation units were sent in batches, and how many at most.
        /// </summary>
        protected void AddSettings(XmlElement settingsElement, BatchProcessingGeneralSettings batchProcessingGeneralSettings)
        {
            AddAttribute(settingsElement, "optimizeBatchProcessing", batchProcessingGeneralSettings.OptimizeBatchProcessing ? YesValue : NoValue);
            AddAttribute(settingsElement, "maxTuBatchSize", batchProcessingGeneralSettings.MaxTuBatchSize.Value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
