/*
 * Collects translation quality assessment feedback from each bilingual file during conversion and
 * turns it into an XML task report when the task ends. ConfigureConverter creates one
 * FeedbackProcessor per file and registers it under the file's language. FileComplete finds that
 * processor again by language and file Guid, adds its totals to the batch count and writes the
 * file's statistics. TaskComplete then builds the report from the registered processors and from
 * the project's category, severity and score settings. The processor dictionary and batch count
 * are shared across calls and guarded by one lock, and the settings-derived lookup tables exist
 * only after the categories matrix has been built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings.BilingualSettings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    /// <summary>
    /// Feedback task - extracts and counts feedback information from the bilingual files into TQA file format.
    /// <remarks>Call TaskComplete to finish the task and generate the XML report.</remarks>
    /// </summary>
    public class FeedbackTask : AbstractContentProcessorTaskImplementation
    {
        /// <summary>
        /// Captured when the task object is constructed, so the report's run-at time is the
        /// construction time, not the time the report is generated.
        /// </summary>
        private readonly DateTime _runAt = DateTime.Now;
        /// <summary>
        /// Processors grouped by the language of the file they read; filled in ConfigureConverter,
        /// looked up in FileComplete, and walked in registration order when the report and batch
        /// totals are built.
        /// </summary>
        private readonly Dictionary<Language, List<FeedbackProcessor>> _feedbackProcessors = new Dictionary<Language, List<FeedbackProcessor>>();
        /// <summary>
        /// Running sum of every completed file's totals; rendered as the batch total element at the
        /// end of the report.
        /// </summary>
        private readonly ICountData _batchCount = new CountData();
        /// <summary>
        /// Serializes access to the processor dictionary and the batch count between the methods
        /// that register, look up and accumulate.
        /// </summary>
        private readonly object _lockObj = new object();
        /// <summary>
        /// Maps category and subcategory id strings to display names; subcategories are shown as
        /// "Parent - Child". Null until PopulateObjectsFromSettings runs during report generation.
        /// </summary>
        private Dictionary<string, string> _categoryNames;
        /// <summary>
        /// Top-level category details keyed by id, each holding either its own scores or a list of
        /// subcategories with scores.
        /// </summary>
        private Dictionary<string, CategoryDetails> _categoriesDetails;
        /// <summary>
        /// Maps severity id strings to display names, always starting with the not-set severity
        /// once populated.
        /// </summary>
        private Dictionary<string, string> _severityNames;
        /// <summary>
        /// Used as the "0" text for unscored not-set severities and for the isFirst flag, and
        /// parsed to 0 as the starting occurrence count.
        /// </summary>
        private const string Zero = "0";
        private const string One = "1";
        /// <summary>
        /// Set from the first file configured and not changed afterwards.
        /// </summary>
        private Language _sourceLanguage;
        /// <summary>
        /// Null means no FeedbackSettings group was found yet; TaskComplete treats null the same as
        /// true and still creates the report.
        /// </summary>
        private bool? _createReport;

        /// <summary>
        /// Constructs a FeedbackTask.
        /// </summary>
        public FeedbackTask()
        {}

        /// <summary>
        /// Customize the file conversion process by adding bilingual IBilingualContentProcessors.
        /// </summary>
        /// <param name="executingTaskFile">The file being processed.</param>
        /// <param name="multiFileConverter">The bilingual content processor.</param>
        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);

            var translatableFile = executingTaskFile.TranslatableFile;
            // The processor is registered before it is attached, so FileComplete can later find it
            // by language and Guid.
            var countProcessor = CreateFeedbackProcessor(executingTaskFile);

            // The adapter lets the processor receive the bilingual content as the converter reads
            // the file.
            multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(countProcessor));

            if (_sourceLanguage == null)
            {
                // A source file carries the source language itself; a target file gives it through
                // its language direction.
                _sourceLanguage = translatableFile.IsSource ? translatableFile.Language : translatableFile.LanguageDirection.SourceLanguage;
            }

            // The setting is read once, from the first file whose settings contain a
            // FeedbackSettings group; later files do not override it.
            if (_createReport == null)
            {
                var feedbackSettings = translatableFile.Settings.GetSettingsGroup<FeedbackSettings>();

                if (feedbackSettings != null)
                {
                    _createReport = feedbackSettings.CreateReport;
                }
            }
        }

        /// <summary>
        /// Builds a processor with the file's tokenizer and appends it to the list for the file's
        /// language, creating that list on first use.
        /// </summary>
        private FeedbackProcessor CreateFeedbackProcessor(IExecutingTaskFile executingTaskFile)
        {
            // Stops before any work if the task has been cancelled.
            CheckCancel();
            var countProcessor = new FeedbackProcessor(executingTaskFile.TranslatableFile, GetTokenizer(executingTaskFile));

            // The lookup and the add must happen together under the lock, so two registrations for
            // one language cannot both create a list.
            lock (_lockObj)
            {
                List<FeedbackProcessor> feedbackForLanguage;
                if (_feedbackProcessors.TryGetValue(executingTaskFile.TranslatableFile.Language, out feedbackForLanguage))
                {
                    feedbackForLanguage.Add(countProcessor);
                }
                else
                {
                    feedbackForLanguage = new List<FeedbackProcessor> {countProcessor};
                    _feedbackProcessors.Add(executingTaskFile.TranslatableFile.Language, feedbackForLanguage);
                }
            }

            return countProcessor;
        }

        /// <summary>
        /// This function is called after a file has been processed by the converter.
        /// </summary>
        /// <param name="executingTaskFile">The project file containing the target language file that has finished being processed.</param>
        /// <param name="multiFileConverter">The file converter that processed the source and target language files.</param>
        /// <returns>An indication if the file content has been modified.</returns>
        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // Honors cancellation before reading the processor's results.
            CheckCancel();

            // Finds the processor created for this same file in ConfigureConverter, matched by
            // language and then by file Guid.
            var fileFeedback = GetFeedbackProcessor(executingTaskFile);
            lock (_lockObj)
            {
                // Adds this file's totals to the batch sum under the shared lock.
                _batchCount.Increment(fileFeedback.TotalCountData);
            }

            // Assign overwrites the file's total statistics with the counts the processor
            // gathered.
            executingTaskFile.TranslatableFile.AnalysisStatistics.Total.Assign(fileFeedback.TotalCountData);

            //If it's a merged task file we also need to update the child file counts.
            var mergedFile = executingTaskFile.TranslatableFile as IMergedTranslatableFile;
            // A merged file also has per-child statistics, which are set from the processor's
            // per-child feedback entries.
            if (mergedFile != null)
            {
                UpdateChildFeedback(mergedFile, fileFeedback);
            }

            // Recomputes the word-count statistics from the total just assigned.
            executingTaskFile.TranslatableFile.AnalysisStatistics.UpdateWordCountOnly();

            // Tell Studio that the file hasn't been modified
            return new FileContentProcessingResult(false);
        }

        /// <summary>
        /// Returns the first processor for the file's language whose FileGuid equals the file's
        /// Guid, or null when the language has no list or no processor matches.
        /// </summary>
        private FeedbackProcessor GetFeedbackProcessor(IExecutingTaskFile executingTaskFile)
        {
            lock (_lockObj)
            {
                List<FeedbackProcessor> feedbackForLanguage;
                if (_feedbackProcessors.TryGetValue(executingTaskFile.TranslatableFile.Language, out feedbackForLanguage))
                {
                    return feedbackForLanguage.FirstOrDefault(item => item.FileGuid == executingTaskFile.TranslatableFile.Guid);
                }
            }

            return null;
        }

        /// <summary>
        /// Relies on the processor's FileFeedbackCountData being in the same order as ChildFiles,
        /// because index i of one is copied onto index i of the other.
        /// </summary>
        private void UpdateChildFeedback(IMergedTranslatableFile mergedFile, FeedbackProcessor processor)
        {
            for (var i = 0; i < mergedFile.ChildFiles.Length; i++)
            {
                mergedFile.ChildFiles[i].AnalysisStatistics.Total.Assign(processor.FileFeedbackCountData[i].Total);
                mergedFile.ChildFiles[i].AnalysisStatistics.UpdateWordCountOnly();
            }
        }

        /// <summary>
        /// This function is called after all file content processing of a task is complete.
        /// The function is responsible for instructing Studio to create the task analysis report from the report XML.
        /// </summary>
        public override void TaskComplete()
        {
            // The base completion runs first; the report is built only after it.
            base.TaskComplete();
            
            // Both "no setting found" (null) and an explicit true create the report; only an
            // explicit false skips it.
            if (_createReport == null || _createReport.Value)
            {
                GenerateFeedbackReport();
            }
        }

        /// <summary>
        /// Serializes the task element without indentation and hands it to the task to store as the
        /// feedback report with its title and description.
        /// </summary>
        private void GenerateFeedbackReport()
        {
            var documentTask = CreateTaskElement();

            Task.CreateReport(TaskTemplate, StringResources.FeedbackReport_Title, StringResources.FeedbackReport_Description, documentTask.ToString(SaveOptions.DisableFormatting));
        }

        private XElement CreateTaskElement()
        {
            // Arguments are evaluated left to right, but the language and file elements are lazy
            // Select queries that the XElement constructor enumerates only after every argument is
            // evaluated. By then CreateCategoriesMatrixElement has filled the category and
            // severity name tables that those file elements read. CreateBatchTotalElement comes
            // after the matrix for the same reason.
            return new XElement(TaskReportXmlConstants.Task,
                                new XAttribute(TaskReportXmlConstants.Name, "translation quality assessment"),
                                CreateTaskInfo(),
                                CreateLanguageElement(),
                                CreateCategoriesMatrixElement(),
                                new XElement(TaskReportXmlConstants.BatchTotal, CreateBatchTotalElement(_batchCount)));
        }

        private IEnumerable<XElement> CreateLanguageElement()
        {
            // One language element per dictionary key, carrying the culture name and English name,
            // with one file element per processor registered for that language.
            return _feedbackProcessors.Select(kvp => new XElement(TaskReportXmlConstants.Language,
                                                                  new XAttribute(TaskReportXmlConstants.Name, kvp.Key.CultureInfo.Name),
                                                                  new XAttribute("englishName", kvp.Key.CultureInfo.EnglishName),
                                                                  CreateFileElement(kvp)));
        }

        private XElement CreateCategoriesMatrixElement()
        {
            var tqaProjectSettings = CurrentProject.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
            // Loads the categories, severities and scores into the settings object and rebuilds
            // the name and detail tables from it; the other report builders depend on those
            // tables.
            PopulateObjectsFromSettings(tqaProjectSettings);

            // Now get the metadata and categories from the config settings. Need to join the category names.
            return new XElement("categoriesMatrix",
                new XElement("categories", CreateCategoriesElement()),
                new XElement("severities", CreateSeveritiesElement()));
        }

        /// <summary>
        /// Yields an empty list when the category details have not been populated.
        /// </summary>
        private List<XElement> CreateCategoriesElement()
        {
            return _categoriesDetails == null ? new List<XElement>() : _categoriesDetails.Select(CreateCategoryElement).ToList();
        }

        /// <summary>
        /// Top-level category element; its scores come from its own score map, which is null when
        /// the category has subcategories, and its subcategories are nested under it.
        /// </summary>
        private XElement CreateCategoryElement(KeyValuePair<string, CategoryDetails> categoryDetails)
        {
            return new XElement("category",
                                new XElement("id", categoryDetails.Key),
                                new XElement("name", categoryDetails.Value.Name),
                                new XElement("description", categoryDetails.Value.Description),
                                new XElement("scores", CreateScoresForCategoryElement(categoryDetails.Value)),
                                new XElement("subcategories", CreateSubcategoriesElement(categoryDetails.Key)));
        }

        /// <summary>
        /// Emits one score element per severity, in severity order, so the scores line up with the
        /// severities list in the matrix.
        /// </summary>
        private List<XElement> CreateScoresForCategoryElement(CategoryDetails categoryDetails)
        {
            // A category with no score map, such as a parent with subcategories, gets an empty
            // score for every severity.
            if (categoryDetails.Scores == null)
                return _severityNames.Select(severity => new XElement("score", string.Empty)).ToList();

            // For severities {NotSet, S1, S2} and scores {S1: 5}, the output is "0", "5" and the
            // not-available text: scored severities show their value, the not-set severity
            // defaults to 0 and any other unscored severity shows not-available.
            return _severityNames.Select(
                severity => new XElement("score", categoryDetails.Scores.ContainsKey(severity.Key) ? categoryDetails.Scores[severity.Key].ToString() :
                (severity.Key.Equals(TQAFeedbackConstants.SeverityNotSetID) ? Zero : StringResources.TQAReport_Na))).ToList();
        }

        /// <summary>
        /// The id must be a key of the category details, because it is looked up directly; a parent
        /// without subcategories yields an empty list.
        /// </summary>
        private List<XElement> CreateSubcategoriesElement(string categoryId)
        {
            if (_categoriesDetails[categoryId].SubCategories == null) return new List<XElement>();
            return _categoriesDetails[categoryId].SubCategories.Select(sc => CreateSubcategoryElement(sc)).ToList();
        }

        /// <summary>
        /// Same shape as a category element, but with no nested subcategories.
        /// </summary>
        private XElement CreateSubcategoryElement(CategoryDetails categoryDetails)
        {
            return new XElement("category",
                                new XElement("id", categoryDetails.Id),
                                new XElement("name", categoryDetails.Name),
                                new XElement("description", categoryDetails.Description),
                                new XElement("scores", CreateScoresForCategoryElement(categoryDetails)));
        }

        /// <summary>
        /// Yields an empty list when severity names have not been populated; otherwise the order
        /// matches the score columns.
        /// </summary>
        private List<XElement> CreateSeveritiesElement()
        {
            return _severityNames == null ? new List<XElement>() : _severityNames.Select(CreateSeverityElement).ToList();
        }

        private XElement CreateSeverityElement(KeyValuePair<string, string> severity)
        {
            return new XElement("severity",
                                new XElement("id", severity.Key),
                                new XElement("name", severity.Value));
        }

        /// <summary>
        /// Builds one file element per processor for a language, with its penalty, pass state,
        /// optional category and comment, evaluation result and totals.
        /// </summary>
        private IEnumerable<XElement> CreateFileElement(KeyValuePair<Language, List<FeedbackProcessor>> keyValuePair)
        {
            return keyValuePair.Value.Select(
                countProcessor =>
                {
                    // A merged file lists each child's name, totals and feedback segments under a
                    // mergedFiles element instead of a single tqas element.
                    if (countProcessor.TranslatableFile is IMergedTranslatableFile)
                    {
                        return new XElement(TaskReportXmlConstants.File, new XAttribute(TaskReportXmlConstants.Name, countProcessor.Filename),
                                            new XAttribute(TaskReportXmlConstants.Guid, countProcessor.FileGuid),
                                            new XAttribute("penalty", countProcessor.Penalty),
                                            new XAttribute("pass", countProcessor.Pass),
                                            countProcessor.DocumentCategory != null ? new XAttribute("documentCategory", countProcessor.DocumentCategory) : null,
                                            countProcessor.EvaluationComment != null ? new XAttribute("evaluationComment", countProcessor.EvaluationComment) : null,
                                            new XAttribute("evaluationResult", countProcessor.TQAResult),
                                            CreateTotalElement(countProcessor.TotalCountData),
                                            new XElement("mergedFiles", countProcessor.FileFeedbackCountData.Select(
                                                fileTotal =>
                                                new XElement(TaskReportXmlConstants.MergedFile,
                                                                new XAttribute(TaskReportXmlConstants.Name, fileTotal.Filename),
                                                                CreateTotalElement(fileTotal.Total), 
                                                                CreateTQAElements(fileTotal.SegmentFeedbacks)
                                                            )))
                                           );
                    }

                    // A non-merged file reports the feedback segments of the one child entry whose
                    // name matches the file.
                    return new XElement(TaskReportXmlConstants.File, new XAttribute(TaskReportXmlConstants.Name, countProcessor.Filename),
                                            new XAttribute(TaskReportXmlConstants.Guid, countProcessor.FileGuid),
                                            new XAttribute("penalty", countProcessor.Penalty),
                                            new XAttribute("pass", countProcessor.Pass),
                                            countProcessor.DocumentCategory != null ? new XAttribute("documentCategory", countProcessor.DocumentCategory) : null,
                                            countProcessor.EvaluationComment != null ? new XAttribute("evaluationComment", countProcessor.EvaluationComment) : null,
                                            new XAttribute("evaluationResult", countProcessor.TQAResult),
                                            CreateTotalElement(countProcessor.TotalCountData),
                                            CreateTQAElements(GetCurrentFeedbackCountData(countProcessor).SegmentFeedbacks)
                                            );
                });
        }

        /// <summary>
        /// Matches the child entry whose path, reduced to its file name, equals the translatable
        /// file's Filename; FirstOrDefault returns null when none matches.
        /// </summary>
        private ChildFileFeedback GetCurrentFeedbackCountData(FeedbackProcessor countProcessor)
        {
            return countProcessor.FileFeedbackCountData.FirstOrDefault(f => Path.GetFileName(f.Filename) == countProcessor.TranslatableFile.Filename);
        }

        /// <summary>
        /// Holds the task id, run-at time, formatted run time, project element and, when present,
        /// the customer element.
        /// </summary>
        private XElement CreateTaskInfo()
        {
            return new XElement(TaskReportXmlConstants.TaskInfo,
                                new XAttribute(TaskReportXmlConstants.TaskId, Task.Id),
                                new XAttribute(TaskReportXmlConstants.RunAt, _runAt.ToString(DateTimeUtil.WindowsRegionCulture)),
                                new XAttribute(TaskReportXmlConstants.RunTime, AutomaticTaskHelper.FormatTaskRunTime(TaskRunTime)),
                                CreateProjectElement(),
                                CreateCustomerElement());
        }

        private XElement CreateProjectElement()
        {
            var tqaProjectSettings = CurrentProject.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();

            // The fail threshold is shown as "score/length", for example 50 and 1000 become
            // "50/1000".
            var threshold = tqaProjectSettings.FailCriteriaScore.Value + "/" + tqaProjectSettings.FailCriteriaLength.Value;

            // Only a unit value of "words", in any letter case, selects the words label; any other
            // value, or a missing one, selects characters.
            var units = tqaProjectSettings.FailCriteriaUnit?.Value?.ToLowerInvariant() == "words"
                ? StringResources.TQAReport_Words
                : StringResources.TQAReport_Characters;

            // The project passes only when every registered file passes.
            var pass = GetProjectPass();

            return new XElement(TaskReportXmlConstants.Project,
                                new XAttribute(TaskReportXmlConstants.Name, CurrentProject.Name),
                                new XAttribute(TaskReportXmlConstants.Number, CurrentProject.Guid),
                                new XAttribute("threshold", threshold),
                                new XAttribute("units", units),
                                new XAttribute("pass", pass),
                                CurrentProject.DueDate != DateTime.MaxValue ? new XAttribute(TaskReportXmlConstants.DueDate, CurrentProject.DueDate.ToString(DateTimeUtil.WindowsRegionCulture)) : null);
        }

        private bool GetProjectPass()
        {
            // Flattens all languages' processors into one sequence; All returns true when there
            // are none.
            return _feedbackProcessors.SelectMany(keyValuePair => keyValuePair.Value, (keyValuePair, feedbackProcessor) => feedbackProcessor).All(feedbackProcessor => feedbackProcessor.Pass);
        }

        private XElement CreateCustomerElement()
        {
            // No customer element is written without a customer name; the email attribute is added
            // only when an email is present.
            if (CurrentProject.Customer == null || string.IsNullOrEmpty(CurrentProject.Customer.Name)) return null;

            return new XElement(TaskReportXmlConstants.Customer,
                                new XAttribute(TaskReportXmlConstants.Name, CurrentProject.Customer.Name),
                                string.IsNullOrEmpty(CurrentProject.Customer.Email) ? null : new XAttribute(TaskReportXmlConstants.Email, CurrentProject.Customer.Email));
        }

        private XElement CreateTotalElement(ICountData count)
        {
            return new XElement("total", CreateCountDetailsAttributes(count));
        }

        /// <summary>
        /// Same counts as a file total, plus the per-category and per-severity breakdown across the
        /// batch.
        /// </summary>
        private XElement CreateBatchTotalElement(ICountData count)
        {
            return new XElement("total", CreateCountDetailsAttributes(count), CreateBatchTotalFeedbackElements());
        }

        /// <summary>
        /// One segment element per segment feedback, holding the source and revised groups as text
        /// items followed by one tqa element per group that carries a feedback marker.
        /// </summary>
        private XElement CreateTQAElements(IEnumerable<SegmentFeedbacks> segmentFeedbacks)
        {
            return new XElement("tqas",
                                segmentFeedbacks.Select(feedbacks => new XElement("segment", CreateSegmentAttributes(feedbacks),
                                    CreateSegmentFeedbackGroupsElement("sourceContent", feedbacks.SourceContent),
                                    CreateSegmentFeedbackGroupsElement("revisedTranslation", feedbacks.RevisedTranslation),
                                    CreateTQAElement(feedbacks.RevisedTranslation))));
        }

        /// <summary>
        /// Wraps the groups of one side, source or revised translation, under the given element
        /// name.
        /// </summary>
        private XElement CreateSegmentFeedbackGroupsElement(string elementName, IEnumerable<SegmentFeedbackGroup> segmentFeedbackGroups)
        {
            return new XElement(elementName, segmentFeedbackGroups.Select(a => CreateSegmentFeedbackGroupElement(a)));
        }

        /// <summary>
        /// The group's attributes come from its first section only, while every section becomes an
        /// item element.
        /// </summary>
        private XElement CreateSegmentFeedbackGroupElement(SegmentFeedbackGroup segmentFeedbackGroup)
        {
            return new XElement("group", 
                CreateSegmentFeedbackGroupElementAttributes(segmentFeedbackGroup.sections.FirstOrDefault()),
                segmentFeedbackGroup.sections.Select(CreateSegmentFeedbackGroupSectionElement));
        }

        private XElement CreateSegmentFeedbackGroupSectionElement(SegmentFeedbackGroupSection segmentFeedbackGroupSection)
        {
            return new XElement("item", CreateSegmentFeedbackGroupSectionElementAttributes(segmentFeedbackGroupSection));
        }

        /// <summary>
        /// Takes author, date, comment, category and severity from the marker's feedback
        /// properties; unknown or null category and severity ids show the not-available text.
        /// </summary>
        private XAttribute[] CreateSegmentFeedbackGroupElementAttributes(SegmentFeedbackGroupSection segmentFeedbackGroupSection)
        {
            // An empty group, or a first section without a feedback marker, yields no attributes,
            // so the group element is bare.
            if (segmentFeedbackGroupSection?.feedbackMaker != null)
            {
                var properties = segmentFeedbackGroupSection.feedbackMaker.Properties as FeedbackProperties;
                return new[]
                {
                    new XAttribute("author", properties.Author),
                    new XAttribute("dateTime", properties.Date.ToString()),
                    new XAttribute("comment", properties.FeedbackComment != null ? properties.FeedbackComment.Text : string.Empty),
                    new XAttribute("category", (properties.FeedbackCategory!= null && _categoryNames.ContainsKey(properties.FeedbackCategory)) ?
                        _categoryNames[properties.FeedbackCategory] : StringResources.TQAReport_Na),
                    new XAttribute("severity", (properties.FeedbackSeverity!= null && _severityNames.ContainsKey(properties.FeedbackSeverity)) ?
                        _severityNames[properties.FeedbackSeverity] : StringResources.TQAReport_Na),
                };
            }
            return new List<XAttribute>().ToArray();
        }

        /// <summary>
        /// Each item keeps its text and a revision type: source sections are always reported as
        /// unchanged, revised sections use the marker's revision type.
        /// </summary>
        private XAttribute[] CreateSegmentFeedbackGroupSectionElementAttributes(SegmentFeedbackGroupSection segmentFeedbackGroupSection)
        {
            if (segmentFeedbackGroupSection.feedbackMaker != null)
            {
                var properties = segmentFeedbackGroupSection.feedbackMaker.Properties as FeedbackProperties;
                return new[]
            {
                new XAttribute("content", segmentFeedbackGroupSection.content),
                new XAttribute("type", segmentFeedbackGroupSection.isSource ? RevisionType.Unchanged.ToString() : properties.RevisionType.ToString())
            };
            }

            // Text without a feedback marker gets an empty type.
            return new[]
            {
                new XAttribute("content", segmentFeedbackGroupSection.content),
                new XAttribute("type", string.Empty)
            };
        }

        /// <summary>
        /// Skips groups whose first section has no feedback marker, so only marked groups produce
        /// tqa elements.
        /// </summary>
        private List<XElement> CreateTQAElement(IEnumerable<SegmentFeedbackGroup> segmentFeedbackGroups)
        {
            var tqaElements = new List<XElement>();
            foreach (var segmentFeedbackGroup in segmentFeedbackGroups)
            {
                if (segmentFeedbackGroup.sections.FirstOrDefault()?.feedbackMaker == null) continue;

                // The count of elements already added decides isFirst, so only the first marked
                // group of the segment gets "1".
                tqaElements.Add(new XElement("tqa", CreateTQAAttributes(segmentFeedbackGroup.sections, tqaElements.Count == 0)));
            }

            return tqaElements;
        }

        /// <summary>
        /// All values come from the first section's feedback properties; a group with more than one
        /// section is typed as a replacement regardless of the marker's revision type.
        /// </summary>
        private XAttribute[] CreateTQAAttributes(List<SegmentFeedbackGroupSection> sections, bool isFirst)
        {
            var feedbackProperties = sections.FirstOrDefault()?.feedbackMaker.Properties as FeedbackProperties;
            var isFirstStr = isFirst ? One : Zero;
            return new[]
            {
                new XAttribute("comment", feedbackProperties.FeedbackComment != null ? feedbackProperties.FeedbackComment.Text : string.Empty),
                new XAttribute("category", (feedbackProperties.FeedbackCategory != null && _categoryNames.ContainsKey(feedbackProperties.FeedbackCategory)) ?
                    _categoryNames[feedbackProperties.FeedbackCategory] : StringResources.TQAReport_Na),
                new XAttribute("severity", (feedbackProperties.FeedbackSeverity != null && _severityNames.ContainsKey(feedbackProperties.FeedbackSeverity)) ?
                    _severityNames[feedbackProperties.FeedbackSeverity] : StringResources.TQAReport_Na),
                new XAttribute("type", sections.Count > 1 ? "FeedbackReplacement" : feedbackProperties.RevisionType.ToString()),
                new XAttribute("isFirst", isFirstStr)
            };
        }

        /// <summary>
        /// Walks every processor's feedback markers that have a category and counts occurrences per
        /// category and per category-and-severity pair, treating runs of adjacent markers as one
        /// occurrence. The penalty for each pair comes from the configured scores.
        /// </summary>
        private XElement CreateBatchTotalFeedbackElements()
        {
            // The previous marker within the current processor; used to detect runs of adjacent
            // markers.
            FeedbackMarker lastFeedback = null;
            // Category id to number of distinct occurrences; its key order drives the order of
            // category elements in the output.
            var categoryOccurrences = new Dictionary<string, int>();
            // Category id to severity id to statistics; each category seen here also has an entry
            // in the occurrence table.
            var severities = new Dictionary<string, Dictionary<string, SeverityStatistics>>();

            var tqaProjectSettings = CurrentProject.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();

            foreach (var keyValuePair in _feedbackProcessors)
            {
                foreach (var feedbackProcessor in keyValuePair.Value)
                {
                    // Flattens every child entry's segments into their feedback markers and keeps
                    // only markers whose category is not null or empty.
                    foreach (var feedback in feedbackProcessor.FileFeedbackCountData.SelectMany(childFileFeedback => childFileFeedback.SegmentFeedbacks, (childFileFeedback, segmentFeedback) => new { childFileFeedback, segmentFeedback }).SelectMany(a => a.segmentFeedback.Feedbacks, (a, feedback) => new { a, feedback }).Where(a => !string.IsNullOrEmpty((a.feedback.Properties as FeedbackProperties).FeedbackCategory)).Select(a => a.feedback))
                    {
                        var feedbackProperties = feedback.Properties as FeedbackProperties;
                        var lastProperties = lastFeedback == null ? null : lastFeedback.Properties as FeedbackProperties;

                        if (!categoryOccurrences.ContainsKey(feedbackProperties.FeedbackCategory))
                        {
                            // A category enters the table at 0 so the increment below always has a
                            // key to update.
                            categoryOccurrences[feedbackProperties.FeedbackCategory] = Convert.ToInt32(Zero);
                        }

                        // A marker counts as a new category occurrence unless it directly follows
                        // the previous marker by index and shares its category. For markers at
                        // indices 3 and 4 in category A and then 7 in A, A is counted twice.
                        if (lastFeedback == null || lastFeedback.IndexInParent + 1 != feedback.IndexInParent || lastProperties.FeedbackCategory != feedbackProperties.FeedbackCategory)
                        {
                            categoryOccurrences[feedbackProperties.FeedbackCategory]++;
                        }

                        if (!severities.ContainsKey(feedbackProperties.FeedbackCategory))
                        {
                            severities[feedbackProperties.FeedbackCategory] = new Dictionary<string, SeverityStatistics>();
                        }

                        // The statistics for a category-and-severity pair are created once, on
                        // first sight, so their penalty is fixed by the first lookup.
                        if (!severities[feedbackProperties.FeedbackCategory].ContainsKey(feedbackProperties.FeedbackSeverity))
                        {
                            // Searches top-level categories first and then subcategories, because
                            // scores are held at the level that has no subcategories.
                            var tqaCatField = GetCategoryDetailsById(feedbackProperties.FeedbackCategory);
                            var penalty = 0;

                            var statistics = new SeverityStatistics();

                            // The not-set category has no configured details and is given zero
                            // count and zero penalty.
                            if (tqaCatField == null && string.Equals(feedbackProperties.FeedbackCategory, TQAFeedbackConstants.CategoryNotSetID))
                            {
                                statistics.Count = 0;
                                statistics.Penalty = 0;
                            }
                            else if (tqaCatField != null && tqaCatField.Scores != null && tqaCatField.Scores.ContainsKey(feedbackProperties.FeedbackSeverity))
                            {
                                penalty = tqaCatField.Scores[feedbackProperties.FeedbackSeverity];
                                statistics.Count = 0;
                                statistics.Penalty = penalty;
                            }

                            
                            // When neither branch applies, such as a category found with no score
                            // for this severity, the statistics are stored as constructed.
                            severities[feedbackProperties.FeedbackCategory][feedbackProperties.FeedbackSeverity] = statistics;
                        }

                        // A severity occurrence also breaks when the severity changes: markers 3
                        // (A, minor) and 4 (A, major) add one to A but one each to minor and
                        // major.
                        if (lastFeedback == null || lastFeedback.IndexInParent + 1 != feedback.IndexInParent || lastProperties.FeedbackCategory != feedbackProperties.FeedbackCategory || lastProperties.FeedbackSeverity != feedbackProperties.FeedbackSeverity)
                        {
                            severities[feedbackProperties.FeedbackCategory][feedbackProperties.FeedbackSeverity].Count++;
                        }

                        // The next marker is compared with this one, so adjacency is checked only
                        // between consecutive kept markers.
                        lastFeedback = feedback;
                    }

                    // Resetting here keeps runs from joining across two processors' files.
                    lastFeedback = null;
                }
            }

            // Category and severity ids without a display name show the not-available text; each
            // category lists its severities with penalty and occurrence count.
            return new XElement("categories",
                                categoryOccurrences.Select(
                                    category =>
                                    new XElement("category", new XAttribute("name", _categoryNames.ContainsKey(category.Key) ? _categoryNames[category.Key] : StringResources.TQAReport_Na),
                                                 new XAttribute("numberOfOccurrences", category.Value),
                                                 severities[category.Key].Select(severity => new XElement("severity", 
                                                     new XAttribute("name", _severityNames.ContainsKey(severity.Key) ? _severityNames[severity.Key] : StringResources.TQAReport_Na),
                                                                                new XAttribute("penalty", severity.Value.Penalty),
                                                                                new XAttribute("numberOfOccurrences", severity.Value.Count))))));
        }

        /// <summary>
        /// Returns the top-level category with the given id or, failing that, a subcategory with
        /// that id; if several subcategories share the id, the last one found wins. Returns null
        /// when nothing matches.
        /// </summary>
        private CategoryDetails GetCategoryDetailsById(string categoryId)
        {
            var category = _categoriesDetails.ContainsKey(categoryId) ? _categoriesDetails[categoryId] : null;

            if (category == null)
            {
                foreach (var kvp in _categoriesDetails)
                {
                    if (kvp.Value.SubCategories != null)
                    {
                        foreach (var subCat in kvp.Value.SubCategories)
                        {
                            if (subCat.Id == categoryId)
                            {
                                category = subCat;
                            }
                        }
                    }
                }
            }

            return category;
        }

        /// <summary>
        /// Segment, character and word counts, shared by file, merged child and batch totals.
        /// </summary>
        private XAttribute[] CreateCountDetailsAttributes(ICountData count)
        {
            return new XAttribute[]
                {
                    new XAttribute(TaskReportXmlConstants.Segments, count.Segments),
                    new XAttribute(TaskReportXmlConstants.Characters, count.Characters),
                    new XAttribute(TaskReportXmlConstants.Words, count.Words)
                };
        }

        /// <summary>
        /// The segment id and its original translation text.
        /// </summary>
        private XAttribute[] CreateSegmentAttributes(SegmentFeedbacks feedbacks)
        {
            return new XAttribute[]
            {
               new XAttribute("id", feedbacks.SegmentId),
               new XAttribute("originalTranslation", feedbacks.OriginalTranslation),
            };
        }

        /// <summary>
        /// Stop processing of the content task.
        /// </summary>
        /// <param name="doRollback">Indicate whether or not modified files should be reverted to their previous state.</param>
        /// <remarks>
        /// If the implementation supports cancellation it should stop
        /// processing as soon as possible after the call to Cancel, returning
        /// from both the ConfigureConverter and FileComplete methods.
        /// </remarks>
        public override void Cancel(bool doRollback)
        {
            // Every registered processor is told to cancel before the base cancellation runs.
            foreach (var items in _feedbackProcessors.Values)
            {
                foreach (var feedbackProcessor in items)
                {
                    feedbackProcessor.Cancel();
                }
            }

            base.Cancel(doRollback);
        }

        /// <summary>
        /// The three load calls must run before the name tables are built, because the tables read
        /// Categories, Severities and Scores from the loaded settings.
        /// </summary>
        private void PopulateObjectsFromSettings(TranslationQualityAssessmentSettings tqaProjectSettings)
        {
            tqaProjectSettings.LoadFeedbackCategories(CurrentProject.Settings);
            tqaProjectSettings.LoadFeedbackSeverities(CurrentProject.Settings);
            tqaProjectSettings.LoadFeedbackScores(CurrentProject.Settings);

            PopulateCategoryNamesFromSettings(tqaProjectSettings);
            PopulateSeverityNamesFromSettings(tqaProjectSettings);
        }

        /// <summary>
        /// Used by the Feedback Report creation.
        /// </summary>
        /// <param name="tqaProjectSettings">The settings for the task.</param>
        private void PopulateCategoryNamesFromSettings(TranslationQualityAssessmentSettings tqaProjectSettings)
        {
            // add a category that is not set in case the mark had some feedback comments added only
             _categoryNames = new Dictionary<string, string>
            {
                { TQAFeedbackConstants.CategoryNotSetID,  TQAFeedbackConstants.CategoryNotSetName}
            };

            // Rebuilt from scratch on each call, so repeated generation does not keep stale
            // entries.
            _categoriesDetails = new Dictionary<string, CategoryDetails>();

            // Materialized once so each category's score filter runs over the same list.
            var scores = tqaProjectSettings.Scores.ToList();
            foreach (var cat in tqaProjectSettings.Categories)
            {
                // Dictionary.Add throws on a repeated key, so category ids must be unique and
                // distinct from the not-set id.
                _categoryNames.Add(cat.Id.ToString(), cat.Name);

                var category = new CategoryDetails
                {
                    Id = cat.Id.ToString(),
                    Name = cat.Name,
                    Description = cat.Description
                };

                // A category with subcategories stores scores only on its subcategories and leaves
                // its own scores null.
                if (cat.SubCategories.Count > 0)
                {
                    category.SubCategories = new List<CategoryDetails>();

                    foreach (var subcat in cat.SubCategories)
                    {
                        // Subcategory names are qualified by their parent, for example "Accuracy -
                        // Terminology".
                        _categoryNames.Add(subcat.Id.ToString(), string.Format("{0} - {1}", cat.Name, subcat.Name));
                        // Builds the subcategory's severity-id-to-score map; ToDictionary throws
                        // if one subcategory has two scores for the same severity.
                        var subScores = scores.Where(s => s.CategoryId == subcat.Id).ToDictionary(s => s.SeverityId.ToString(), s => s.ScoreValue);
                        var subCategory = new CategoryDetails
                        {
                            Id = subcat.Id.ToString(),
                            Name = subcat.Name,
                            Description = subcat.Description,
                            Scores = subScores
                        };
                        category.SubCategories.Add(subCategory);
                    }
                }
                else
                {
                    // A category without subcategories keeps its own severity-id-to-score map.
                    var caScores = scores.Where(s => s.CategoryId == cat.Id).ToDictionary(s => s.SeverityId.ToString(), s => s.ScoreValue);
                    category.Scores = caScores;
                }

                _categoriesDetails.Add(cat.Id.ToString(), category);
            }
        }

        /// <summary>
        /// Rebuilds the severity name table, with the not-set severity always first so it leads the
        /// score and severity columns.
        /// </summary>
        private void PopulateSeverityNamesFromSettings(TranslationQualityAssessmentSettings tqaProjectSettings)
        {
            // add a severity that is not set in case someone used the status effect which in turn automatically applies a severity
            _severityNames = new Dictionary<string, string>
            {
                 { TQAFeedbackConstants.SeverityNotSetID, TQAFeedbackConstants.SeverityNotSetName}
            };

            foreach (var severity in tqaProjectSettings.Severities)
            {
                // Severity ids must be unique and must differ from the not-set id, since Add
                // throws on a repeated key.
                _severityNames.Add(severity.Id.ToString(), severity.Name);
            }
        }
    }
}
