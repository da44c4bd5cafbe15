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
        /// Captured when the task object is built, so the report shows that time rather than when
        /// the report was written.
        /// </summary>
        private readonly System.DateTime _runAt = System.DateTime.Now;

        private XElement CreateTaskElement()
        {
            return new XElement(
                "task",
                new XAttribute("name", "wordcount"),
                CreateTaskInfo(),
                CreateLanguageElement(),
                new XElement("batchTotal", CreateTotalElement(_batchCount)));
        }

        /// <summary>
        /// One language element per language key, listing its files in the order they were
        /// configured.
        /// </summary>
        private IEnumerable<XElement> CreateLanguageElement()
        {
            return _wordCountProcessors.Select(kvp =>
                new XElement(
                    "language",
                    new XAttribute("lcid", kvp.Key.CultureInfo.LCID),
                    new XAttribute("name", kvp.Key.DisplayName),
                    CreateFileElement(kvp)
                )
            );
        }

        /// <summary>
        /// Merged files also list each child section under mergedFiles; plain files show only their
        /// total.
        /// </summary>
        private IEnumerable<XElement> CreateFileElement(KeyValuePair<Language, List<WordCountProcessor>> keyValuePair)
        {
            return keyValuePair.Value.Select(countProcessor =>

                countProcessor.TranslatableFile is IMergedTranslatableFile
                    ? new XElement("file",
                    new XAttribute("name", countProcessor.Filename),
                    new XAttribute("guid", countProcessor.FileGuid),
                    CreateTotalElement(countProcessor.TotalCountData),
                    new XElement("mergedFiles",
                        countProcessor.FileCountData.Select(fileTotal =>
                            new XElement("mergedFile",
                                new XAttribute("name", fileTotal.Filename),
                                CreateTotalElement(fileTotal.Total))
                            )
                        )
                    )
                    : new XElement("file",
                    new XAttribute("name", countProcessor.Filename),
                    new XAttribute("guid", countProcessor.FileGuid),
                    CreateTotalElement(countProcessor.TotalCountData))

            );
        }

        private XElement CreateTaskInfo()
        {
            return new XElement(
                "taskInfo",
                new XAttribute("taskId", Task.Id),
                new XAttribute("runAt", _runAt.ToString(DateTimeUtil.WindowsRegionCulture)),
                new XAttribute("runTime", AutomaticTaskHelper.FormatTaskRunTime(TaskRunTime)),
                new XElement("project",
                    new XAttribute("name", CurrentProject.Name),
                    new XAttribute("number", CurrentProject.Guid),
                    (CurrentProject.DueDate != System.DateTime.MaxValue) ? new XAttribute("dueDate", CurrentProject.DueDate.ToString(CultureInfo.InvariantCulture)) : null
                ),
                CreateCustomerElement()
            );
        }

        private XElement CreateCustomerElement()
        {
            // Returning null makes LINQ to XML skip the element, so no empty customer node
            // appears.
            if (CurrentProject.Customer == null || string.IsNullOrEmpty(CurrentProject.Customer.Name))
                return null;

            return new XElement("customer",
                    new XAttribute("name", CurrentProject.Customer.Name),
                    (string.IsNullOrEmpty(CurrentProject.Customer.Email)) ? null : new XAttribute("email", CurrentProject.Customer.Email)
            );
        }

        private XElement CreateTotalElement(ICountData count)
        {
            return new XElement("total", CreateCountDetailsAttributes(count));
        }

        private XAttribute[] CreateCountDetailsAttributes(ICountData count)
        {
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
