/*
 * Builds the XML report of the word count task from the processors and batch total gathered while
 * files were processed. The root task element holds a taskInfo block with task, project and
 * optional customer details, one language element per processor-dictionary key with a file entry
 * for each processor, and the batch total. A merged file adds a mergedFiles list holding each
 * child's own totals beneath the file total. Every total is written as the same five count
 * attributes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Garletor.Desktop.Platform;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks.WordCount
{
    public partial class WordCountTask
    {
        /// <summary>
        /// Captured when the task object is created, not when the report is written, so RunAt shows
        /// the start time.
        /// </summary>
        private readonly System.DateTime _runAt = System.DateTime.Now;

        private XElement CreateTaskElement()
        {
            // The batch total holds whatever FileComplete calls have added by the time the report
            // is built.
            return new XElement(
                "task",
                new XAttribute(TaskReportXmlConstants.Name, "wordcount"),
                CreateTaskInfo(),
                CreateLanguageElement(),
                new XElement(TaskReportXmlConstants.BatchTotal, CreateTotalElement(_batchCount)));
        }

        private IEnumerable<XElement> CreateLanguageElement()
        {
            return _wordCountProcessors.Select(kvp =>
                new XElement(
                    "language",
                    new XAttribute(TaskReportXmlConstants.Lcid, kvp.Key.CultureInfo.LCID),
                    new XAttribute(TaskReportXmlConstants.Name, kvp.Key.DisplayName),
                    CreateFileElement(kvp)
                )
            );
        }

        private IEnumerable<XElement> CreateFileElement(KeyValuePair<Language, List<WordCountProcessor>> keyValuePair)
        {
            return keyValuePair.Value.Select(countProcessor =>

                countProcessor.TranslatableFile is IMergedTranslatableFile
                    ? new XElement(TaskReportXmlConstants.File,
                    new XAttribute(TaskReportXmlConstants.Name, countProcessor.Filename),
                    new XAttribute(TaskReportXmlConstants.Guid, countProcessor.FileGuid),
                    CreateTotalElement(countProcessor.TotalCountData),
                    new XElement("mergedFiles",
                        countProcessor.FileCountData.Select(fileTotal =>
                            new XElement(TaskReportXmlConstants.MergedFile,
                                new XAttribute(TaskReportXmlConstants.Name, fileTotal.Filename),
                                CreateTotalElement(fileTotal.Total))
                            )
                        )
                    )
                    : new XElement(TaskReportXmlConstants.File,
                    new XAttribute(TaskReportXmlConstants.Name, countProcessor.Filename),
                    new XAttribute(TaskReportXmlConstants.Guid, countProcessor.FileGuid),
                    CreateTotalElement(countProcessor.TotalCountData))

            );
        }

        private XElement CreateTaskInfo()
        {
            return new XElement(
                "taskInfo",
                new XAttribute(TaskReportXmlConstants.TaskId, Task.Id),
                new XAttribute(TaskReportXmlConstants.RunAt, _runAt.ToString(DateTimeUtil.WindowsRegionCulture)),
                new XAttribute(TaskReportXmlConstants.RunTime, AutomaticTaskHelper.FormatTaskRunTime(TaskRunTime)),
                new XElement(TaskReportXmlConstants.Project,
                    new XAttribute(TaskReportXmlConstants.Name, CurrentProject.Name),
                    new XAttribute(TaskReportXmlConstants.Number, CurrentProject.Guid),
                    (CurrentProject.DueDate != System.DateTime.MaxValue) ? new XAttribute(TaskReportXmlConstants.DueDate, CurrentProject.DueDate.ToString(CultureInfo.InvariantCulture)) : null
                ),
                CreateCustomerElement()
            );
        }

        private XElement CreateCustomerElement()
        {
            // Returning null drops the customer element from taskInfo when there is no customer or
            // the customer has no name.
            if (CurrentProject.Customer == null || string.IsNullOrEmpty(CurrentProject.Customer.Name))
                return null;

            return new XElement(TaskReportXmlConstants.Customer,
                    new XAttribute(TaskReportXmlConstants.Name, CurrentProject.Customer.Name),
                    (string.IsNullOrEmpty(CurrentProject.Customer.Email)) ? null : new XAttribute(TaskReportXmlConstants.Email, CurrentProject.Customer.Email)
            );
        }

        private XElement CreateTotalElement(ICountData count)
        {
            return new XElement("total", CreateCountDetailsAttributes(count));
        }

        private XAttribute[] CreateCountDetailsAttributes(ICountData count)
        {
            // Always five attributes in this order, whether the count is a child total, a file
            // total or the batch total.
            return new[] {
                    new XAttribute( "segments", count.Segments ),
                    new XAttribute( "characters", count.Characters ),
                    new XAttribute( "placeables", count.Placeables ),
                    new XAttribute( "tags", count.Tags ),
                    new XAttribute( "words", count.Words )
                    };
        }
    }
}
