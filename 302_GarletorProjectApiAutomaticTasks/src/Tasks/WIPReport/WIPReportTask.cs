/*
 * Builds a work-in-progress report for a project task. ConfigureConverter attaches one
 * WIPReportProcessor to each project file. The processors are grouped by file language, share one
 * SegmentCache per language, and are numbered by a running file index. When the task completes,
 * the 14-slot count arrays of all processors are summed per language and overall. These sums are
 * then written as XML: task info; the counts for each file, with children for merged files; a
 * total for each language that has more than one file; a summary by work category for each
 * language; and an overall summary when there is more than one language. OnInitializeTask must
 * load the settings before the report is built.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using Garletor.ProjectAutomation.AutomaticTasks;
using Garletor.ProjectAutomation.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.WIPReport
{
	public class WIPReportTask : AbstractFileContentProcessingAutomaticTask, IAbstractTaskImplementation
	{
		/// <summary>
		/// Element and attribute names of the report XML. Changing a value changes the generated
		/// report format.
		/// </summary>
		private static class ReportElementNames
		{
			public const string Task = "task";

			public const string Name = "name";

			public const string TaskInfo = "taskInfo";

			public const string Guid = "guid";

			public const string TaskId = "taskId";

			public const string Count = "count";

			public const string CountData = "countData";

			public const string ConfirmationLevel = "confirmationLevel";

			public const string MatchType = "matchType";

			public const string RequiredTypeOfWork = "workCategory";

			public const string Summary = "summary";

			public const string Characters = "characters";

			public const string File = "file";

			public const string Language = "language";

			public const string Lcid = "lcid";

			public const string MergedFiles = "mergedFiles";

			public const string Placeables = "placeables";

			public const string Project = "project";

			public const string RunAt = "runAt";

			public const string Segments = "segments";

			public const string Tags = "tags";

			public const string Total = "total";

			public const string Words = "words";
		}

		/// <summary>
		/// Captured when the task object is created, not when the report is written, and reported
		/// as runAt.
		/// </summary>
		private readonly DateTime _runAt = DateTime.Now;

		/// <summary>
		/// Sums over all languages, created and filled by TaskComplete; null before that.
		/// </summary>
		private CountData[] _total;

		private readonly Dictionary<Language, SegmentCache> _segmentCaches = new Dictionary<Language, SegmentCache>();

		/// <summary>
		/// Processors per language in creation order. Cancel and TaskComplete walk all of them.
		/// </summary>
		private readonly Dictionary<Language, List<WIPReportProcessor>> _processors = new Dictionary<Language, List<WIPReportProcessor>>();

		private readonly Dictionary<Language, CountData[]> _languageTotals = new Dictionary<Language, CountData[]>();

		private WIPReportSettings _settings;

		/// <summary>
		/// Incremented for each created processor, so processors get 0, 1, 2 and so on in creation
		/// order.
		/// </summary>
		private int _taskFileIndex;

		protected override void OnInitializeTask()
		{
			_settings = GetSetting<WIPReportSettings>();
		}

		protected override void ConfigureConverter(ProjectFile projectFile, IMultiFileConverter multiFileConverter)
		{
			WIPReportProcessor wiPReportProcessor = CreateProcessor(projectFile);
			multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(wiPReportProcessor));
		}

		/// <summary>
		/// Cancels every processor of every language, then the base task.
		/// </summary>
		public override void Cancel(bool doRollback)
		{
			foreach (List<WIPReportProcessor> value in _processors.Values)
			{
				foreach (WIPReportProcessor item in value)
				{
					item.Cancel();
				}
			}
			base.Cancel(doRollback);
		}

		public override void TaskComplete()
		{
			// Fourteen slots, one for each entry of WIPReportProcessor.ConfirmationAndMatchTypes
			// used by the report. Each processor's CountData must have at least this many slots,
			// because IncrementCount reads them by index.
			_total = new CountData[14];
			foreach (KeyValuePair<Language, List<WIPReportProcessor>> processor in _processors)
			{
				CountData[] data = new CountData[14];
				foreach (WIPReportProcessor item in processor.Value)
				{
					IncrementCount(data, item.CountData);
				}
				// The dictionary entry is overwritten rather than added to, and _total is
				// recreated above, so calling TaskComplete again does not double the counts.
				if (!_languageTotals.ContainsKey(processor.Key))
				{
					_languageTotals.Add(processor.Key, data);
				}
				else
				{
					_languageTotals[processor.Key] = data;
				}
				IncrementCount(_total, data);
			}
			// Runs only after all totals are filled, because the report builders read _total and
			// _languageTotals.
			GenerateReport();
			base.TaskComplete();
		}

		/// <summary>
		/// Walks every slot of data, creates an empty CountData for any null slot, and then calls
		/// Increment with the same slot of toAdd. toAdd must be at least as long as data.
		/// </summary>
		private void IncrementCount(CountData[] data, CountData[] toAdd)
		{
			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] == null)
				{
					data[i] = new CountData();
				}
				data[i].Increment(toAdd[i]);
			}
		}

		/// <summary>
		/// Reuses or creates the language's SegmentCache, builds a processor with the file's word
		/// counter and the next file index, and registers the processor under the file's language
		/// so that Cancel and TaskComplete can reach it.
		/// </summary>
		private WIPReportProcessor CreateProcessor(ProjectFile file)
		{
			SourceContentSettings setting = GetSetting<SourceContentSettings>();
			Language language = file.Language;
			if (!_segmentCaches.ContainsKey(language))
			{
				SegmentCache segmentCache = new SegmentCache
				{
					Language = language
				};
				_segmentCaches.Add(language, segmentCache);
			}
			SegmentCache cache = _segmentCaches[language];
			WIPReportProcessor wIPReportProcessor = new WIPReportProcessor(file, GetWordCounter(file), _taskFileIndex++, cache, setting.EnableIcuTokenization);
			if (!_processors.ContainsKey(file.Language))
			{
				_processors.Add(file.Language, new List<WIPReportProcessor>());
			}
			List<WIPReportProcessor> list = _processors[file.Language];
			list.Add(wIPReportProcessor);
			return wIPReportProcessor;
		}

		private void GenerateReport()
		{
			XElement xElement = CreateTaskElement();
			CreateReport(StringResources.Report_Title, StringResources.Report_Description, xElement.ToString(SaveOptions.DisableFormatting), "Garletor.ProjectApi.AutomaticTasks.WIPReport");
		}

		private XElement CreateTaskElement()
		{
			// The overall summary is added only when more than one language has processors.
			// XElement ignores null content, so the element is simply omitted otherwise.
			return new XElement(ReportElementNames.Task, new object[4]
			{
				new XAttribute(ReportElementNames.Name, "WIPReport"),
				CreateTaskInfoElement(),
				CreateLanguageElements(),
				(_processors.Keys.Count > 1) ? CreateSummary(_total) : null
			});
		}

		private XElement CreateTaskInfoElement()
		{
			ProjectInfo projectInfo = base.Project.GetProjectInfo();
			return new XElement(ReportElementNames.TaskInfo, new object[3]
			{
				new XAttribute(ReportElementNames.TaskId, base.TaskId),
				new XAttribute(ReportElementNames.RunAt, _runAt.ToString(DateTimeUtil.WindowsRegionCulture)),
				new XElement(ReportElementNames.Project, new XAttribute(ReportElementNames.Name, projectInfo.Name))
			});
		}

		private IEnumerable<XElement> CreateLanguageElements()
		{
			// The XElement constructor enumerates this sequence when CreateTaskElement runs, which
			// is after TaskComplete has filled _languageTotals for every key.
			return _processors.Select(delegate(KeyValuePair<Language, List<WIPReportProcessor>> kvp)
			{
				XName name = ReportElementNames.Language;
				// The total element appears only for a language with two or more files, where it
				// repeats the language's summed slots. The work-category summary is always placed
				// last.
				object[] obj = new object[5]
				{
					new XAttribute(ReportElementNames.Lcid, kvp.Key.CultureInfo.LCID),
					new XAttribute(ReportElementNames.Name, kvp.Key.DisplayName),
					CreateFileElements(kvp.Value),
					(_processors[kvp.Key].Count <= 1) ? null : CreateLanguageTotal(kvp.Key),
					null
				};
				Dictionary<Language, CountData[]> languageTotals = _languageTotals;
				obj[4] = CreateSummary(languageTotals[kvp.Key]);
				return new XElement(name, obj);
			});
		}

		private XElement CreateLanguageTotal(Language language)
		{
			return new XElement(ReportElementNames.Total, CreateCountElements(_languageTotals[language]));
		}

		/// <summary>
		/// Groups the slots into five work categories. For each category, it adds up every slot
		/// whose CategoryMapList value, keyed by the slot's confirmation-and-match string, equals
		/// that category name. Example: if slots 2 and 5 map to Category_Review, the Review count
		/// is data[2] plus data[5].
		/// </summary>
		private XElement CreateSummary(CountData[] data)
		{
			string[] workCategories = new string[5]
			{
				"Category_Translation",
				"Category_PostEditing",
				"Category_Review",
				"Category_SignOff",
				"Category_None"
			};
			XElement[] countElements = new XElement[5];
			Dictionary<string, Setting<string>> categoryMapList = _settings.CategoryMapList;
			// When locked segments are excluded the last slot is left out. CreateCountElements
			// applies the same rule, so summaries match the detailed counts.
			int slotCount = (_settings.ToExcludeLockedSegments.Value ? (data.Length - 1) : data.Length);
			for (int i = 0; i < workCategories.Length; i++)
			{
				string workCategory = workCategories[i];
				CountData countData = new CountData();
				for (int j = 0; j < slotCount; j++)
				{
					string confirmationLevelAndMatchType = WIPReportProcessor.ConfirmationAndMatchTypes[j].Item3;
					// Every slot key must be present in CategoryMapList, or the dictionary indexer
					// throws KeyNotFoundException.
					if ((string)categoryMapList[confirmationLevelAndMatchType] == workCategory)
					{
						countData.Increment(data[j]);
					}
				}
				countElements[i] = new XElement(ReportElementNames.Count, new XAttribute(ReportElementNames.RequiredTypeOfWork, workCategory), new XAttribute(ReportElementNames.Segments, countData.Segments), new XAttribute(ReportElementNames.Words, countData.Words), new XAttribute(ReportElementNames.Characters, countData.Characters), new XAttribute(ReportElementNames.Placeables, countData.Placeables), new XAttribute(ReportElementNames.Tags, countData.Tags));
			}
			return new XElement(ReportElementNames.Summary, countElements);
		}

		/// <summary>
		/// A merged file lists its own counts plus one file element for each entry in
		/// ChildFilesCountData. Any other file lists only its own counts.
		/// </summary>
		private IEnumerable<XElement> CreateFileElements(List<WIPReportProcessor> processors)
		{
			return processors.Select(delegate(WIPReportProcessor processor)
			{
				XElement result;
				if (IsMergedFile(processor.ProjectFile))
				{
					result = new XElement(ReportElementNames.File, new XAttribute(ReportElementNames.Name, processor.ProjectFile.Name), new XAttribute(ReportElementNames.Guid, processor.ProjectFile.Id), new XElement(ReportElementNames.CountData, CreateCountElements(processor.CountData)), new XElement(ReportElementNames.MergedFiles, from childCountData in processor.ChildFilesCountData
						select new XElement(ReportElementNames.File, new XAttribute(ReportElementNames.Name, childCountData.FileName), new XElement(ReportElementNames.CountData, CreateCountElements(childCountData.CountData)))));
				}
				else
				{
					XName name = ReportElementNames.File;
					object[] obj = new object[3]
					{
						new XAttribute(ReportElementNames.Name, processor.ProjectFile.Name),
						new XAttribute(ReportElementNames.Guid, processor.ProjectFile.Id),
						new XElement(ReportElementNames.CountData, CreateCountElements(processor.CountData))
					};
					result = new XElement(name, obj);
				}
				return result;
			});
		}

		/// <summary>
		/// Produces one count element per slot, in ConfirmationAndMatchTypes order, and drops the
		/// last slot when locked segments are excluded.
		/// </summary>
		private IEnumerable<XElement> CreateCountElements(CountData[] countData)
		{
			int slotCount = (_settings.ToExcludeLockedSegments.Value ? (countData.Length - 1) : countData.Length);
			List<XElement> list = new List<XElement>();
			for (int i = 0; i < slotCount; i++)
			{
				string confirmationLevelAndMatchType = WIPReportProcessor.ConfirmationAndMatchTypes[i].Item3;
				XElement item = CreateCountElement(confirmationLevelAndMatchType, countData[i]);
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// The key is split on ':' into confirmation level and match type; with no colon the match
		/// type is empty. Example: "A:B" gives level A and type B, while "A" gives level A and an
		/// empty type. The work category comes from CategoryMapList under the full key.
		/// </summary>
		private XElement CreateCountElement(string confirmationLevelAndMatchType, CountData count)
		{
			string[] parts = confirmationLevelAndMatchType.Split(':');
			string confirmationLevel = parts[0];
			string matchType = ((parts.Length > 1) ? parts[1] : string.Empty);
			return new XElement(ReportElementNames.Count, new XAttribute(ReportElementNames.ConfirmationLevel, confirmationLevel), new XAttribute(ReportElementNames.MatchType, matchType), new XAttribute(ReportElementNames.RequiredTypeOfWork, _settings.CategoryMapList[confirmationLevelAndMatchType].Value), new XAttribute(ReportElementNames.Segments, count.Segments), new XAttribute(ReportElementNames.Words, count.Words), new XAttribute(ReportElementNames.Characters, count.Characters), new XAttribute(ReportElementNames.Placeables, count.Placeables), new XAttribute(ReportElementNames.Tags, count.Tags));
		}

		private static bool IsMergedFile(ProjectFile file)
		{
			return file is MergedProjectFile;
		}

		/// <summary>
		/// Interface implementation that only forwards to the base InitializeTask.
		/// </summary>
		public void InitializeTask(IExecutingAutomaticTask task)
		{
			base.InitializeTask(task);
		}
	}
}
