/*
 * Builds an XML translation-count report for each language direction from the confirmation-level
 * statistics of bilingual target files. One shared statistics helper does the counting:
 * ConfigureConverter hooks it into each file's converter, and FileComplete passes it the finished
 * file. After every file is converted, TaskComplete walks the statistics the helper gathered for
 * each language direction. Where that direction's settings ask for a report, it builds an XML
 * string holding task info, one element per file (with merged sub-files), and a batch total, and
 * hands it to Task.CreateReport. For each file, ConfigureConverter has to run before FileComplete,
 * because the helper keeps its state for the whole task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Garletor.Core.LanguageProcessing;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.TranslationCount
{
	/// <summary>
	/// 'Translation Count' automatic task implementation.
	/// </summary>
	[AutomaticTask(
		Id = "Garletor.ProjectApi.AutomaticTasks.TranslationCount",
		Name = "Trans_Count_Name",
		Description = "Trans_Count_Description",
		GeneratedFileType = TaskFileType.None
		)]
	[SupportedFileType(TaskFileType.BilingualTargetFile)]
	public class TranslationCountTask : AbstractContentProcessorTaskImplementation
	{
		/// <summary>
		/// One helper instance is shared by every file in the task. It gathers statistics grouped
		/// by language direction, and CreateReports and CreateTranslationCountReportData later read
		/// them back.
		/// </summary>
		private ConfirmationLevelStatisticsContentProcessorHelper _confirmationLevelStatistics;
		/// <summary>
		/// Set when the task object is constructed, not when the reports are written. It is emitted
		/// as the runAt attribute of taskInfo, formatted with the current culture.
		/// </summary>
		private DateTime _runAt = DateTime.Now;

		/// <summary>
		/// Create an instance of the task implementation.
		/// </summary>
		public TranslationCountTask()
		{
			_confirmationLevelStatistics = new ConfirmationLevelStatisticsContentProcessorHelper();
		}

		#region Overloaded task methods
		/// <summary>
		/// Called before any conversion starts within this Task.
		/// </summary>
		/// <param name="executingTaskFile">The file that is converted.</param>
		/// <param name="multiFileConverter">Use this object to manipulate the way the file is converted.  The API used to manipulate the conversion is <see cref="IMultiFileConverter"/></param>
		public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			// The base configuration runs first, and then the helper attaches its own processing
			// to the same converter using the tokenizer that GetTokenizer returns for this file.
			base.ConfigureConverter(executingTaskFile, multiFileConverter);
			_confirmationLevelStatistics.ConfigureConverter(executingTaskFile, multiFileConverter, GetTokenizer(executingTaskFile));
		}

		/// <summary>
		/// Called when the conversion of the <c>file</c> is completed.
		/// </summary>
		/// <param name="executingTaskFile">The file on which the conversion is completed</param>
		/// <param name="multiFileConverter">The multi-file converter used to convert the file</param>
		/// <returns>A <see cref="FileContentProcessingResult"/> object defining the result status of the task</returns>
		public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			// The helper records this file's collected statistics, and the method returns a result
			// built with false.
			_confirmationLevelStatistics.FileComplete(executingTaskFile, multiFileConverter);
			return new FileContentProcessingResult(false);
		}
		
		/// <summary>
		/// Called after all file conversions of the Task are completed.
		/// Use this operation to create the final report of translation analysis run.
		/// </summary>
		public override void TaskComplete()
		{
			base.TaskComplete();
			// Cancellation is checked before any report is built, and again for each language
			// direction inside CreateReports.
			CheckCancel();
			CreateReports();
		}

		#endregion

		private void CreateReports()
		{
			foreach (KeyValuePair<ILanguageDirection, List<ConfirmationLevelStatisticsProcessor>> languageDirectionStatistics in _confirmationLevelStatistics.ConfirmationLevelStatistics)
			{
				ILanguageDirection languageDirection = languageDirectionStatistics.Key;
				// The language direction is cast to IObjectWithSettings, so a direction that
				// doesn't implement it throws InvalidCastException. A null settings group, or
				// CreateReport set to false, skips the report for that direction without error.
				TranslationCountSettings settings = ((IObjectWithSettings)languageDirection).Settings.GetSettingsGroup<TranslationCountSettings>();
				CheckCancel();

				if (settings != null && settings.CreateReport)
				{
					// create the reports
					Task.CreateReport(
						TaskTemplate, 
						StringResources.TranslationCountReport_Title, 
						StringResources.TranslationCountReport_Description,
						CreateTranslationCountReportData(languageDirectionStatistics.Key, languageDirectionStatistics.Value), 
						languageDirectionStatistics.Key);
				}
			}
		}

		private string CreateTranslationCountReportData(ILanguageDirection languageDirection, List<ConfirmationLevelStatisticsProcessor> processorList)
		{
			// The batch total uses the helper's aggregate for the whole direction rather than
			// summing the per-file elements built below.
			ConfirmationStatistics confirmationStatistics = _confirmationLevelStatistics.GetLanguageStatistics(languageDirection);
			List<XElement> fileElements = processorList.Select(processor => CreateFileElement(languageDirection, processor)).ToList();

			// Resulting shape: task name="translationcount" containing taskInfo, then one file
			// element per processor in list order, then batchTotal wrapping a single
			// confirmationStatistics element.
			XElement root = new XElement(
				"task",
				new XAttribute("name", "translationcount"),
				CreateTaskInfo(languageDirection),
				fileElements,
				new XElement("batchTotal", CreateConfirmationStatisticsElement(languageDirection, confirmationStatistics)));

			// DisableFormatting produces a single-line string with no indentation or line breaks.
			return root.ToString(SaveOptions.DisableFormatting);
		}

		private XElement CreateFileElement(ILanguageDirection languageDirection, ConfirmationLevelStatisticsProcessor processor)
		{
			// LINQ to XML ignores a null content argument, so the mergedFiles child only appears
			// when the main file is an IMergedTranslatableFile.
			return new XElement(
					"file",
					new XAttribute("name", processor.MainTranslatableFile.Filename),
					new XAttribute("guid", processor.MainTranslatableFile.Guid),
					CreateConfirmationStatisticsElement(languageDirection, processor.TotalConfirmationStatistics),
					processor.MainTranslatableFile is IMergedTranslatableFile ? CreateMergeFilesElement(languageDirection, processor) : null);
		}
	
		private XElement CreateMergeFilesElement(ILanguageDirection languageDirection, ConfirmationLevelStatisticsProcessor processor)
		{
			XElement mergeFilesElement = new XElement("mergedFiles");

			// TranslatableFiles and FileConfirmationStatistics are read at the same index, so they
			// must be parallel arrays of equal length. The name joins the project path and file
			// name, e.g. "docs" and "a.docx" give "docs\a.docx" on Windows.
			for (int i = 0; i < processor.TranslatableFiles.Length; i++)
			{
				mergeFilesElement.Add(
					new XElement(
							"mergedFile",
							new XAttribute("name", System.IO.Path.Combine(processor.TranslatableFiles[i].PathInProject, processor.TranslatableFiles[i].Filename)),
							CreateConfirmationStatisticsElement(languageDirection, processor.FileConfirmationStatistics[i])));
			}

			return mergeFilesElement;
		}

		private XElement CreateConfirmationStatisticsElement(ILanguageDirection languageDirection, ConfirmationStatistics confirmationStatistics)
		{
			// Emits one child per confirmation level in a fixed order, ApprovedSignOff through
			// Unspecified, each named after its enum value, followed by a total element. Status
			// and CombinedConfirmationLevel are written using their ToString text.
			return new XElement(
					"confirmationStatistics",
					new XAttribute("status", confirmationStatistics.Status.ToString()),
					new XAttribute("percentComplete", confirmationStatistics.PercentComplete),
					new XAttribute("combinedConfirmationLevel", confirmationStatistics.CombinedConfirmationLevel.ToString()),
					CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel.ApprovedSignOff, confirmationStatistics[Core.Globalization.ConfirmationLevel.ApprovedSignOff], languageDirection),
					CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel.ApprovedTranslation, confirmationStatistics[Core.Globalization.ConfirmationLevel.ApprovedTranslation], languageDirection),
					CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel.Draft, confirmationStatistics[Core.Globalization.ConfirmationLevel.Draft], languageDirection),
					CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel.RejectedSignOff, confirmationStatistics[Core.Globalization.ConfirmationLevel.RejectedSignOff], languageDirection),
					CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel.RejectedTranslation, confirmationStatistics[Core.Globalization.ConfirmationLevel.RejectedTranslation], languageDirection),
					CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel.Translated, confirmationStatistics[Core.Globalization.ConfirmationLevel.Translated], languageDirection),
					CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel.Unspecified, confirmationStatistics[Core.Globalization.ConfirmationLevel.Unspecified], languageDirection),
					CreateConfirmationStatisticsTotalElement(confirmationStatistics.Total, languageDirection));
		}
	
		private XElement CreateConfirmationStatisticsTotalElement(ICountData totals, ILanguageDirection languageDirection)
		{
			// The total element has the same attribute set as each per-level element.
			List<XAttribute> attributes = new List<XAttribute> 
			{
				new XAttribute("segments", totals.Segments),
				new XAttribute("characters", totals.Characters),
				new XAttribute("placeables", totals.Placeables),
				new XAttribute("tags", totals.Tags)
			};

			// Appending words last gives the attribute order segments, characters, placeables,
			// tags, words.
			attributes.Add(new XAttribute("words", totals.Words));
			return new XElement("total", attributes.ToArray());
		}

		private XElement CreateConfirmationStatistic(Core.Globalization.ConfirmationLevel confirmationLevel, ICountData countData, ILanguageDirection languageDirection)
		{
			List<XAttribute> attributes = new List<XAttribute> 
			{
				new XAttribute("segments", countData.Segments),
				new XAttribute("characters", countData.Characters),
				new XAttribute("placeables", countData.Placeables),
				new XAttribute("tags", countData.Tags)
			};

			attributes.Add(new XAttribute("words", countData.Words));
			// The element name is the enum member's name, e.g. ConfirmationLevel.Draft becomes a
			// Draft element, so renaming an enum member changes the report XML.
			return new XElement(confirmationLevel.ToString(), attributes.ToArray());
		}

		private XElement CreateTaskInfo(ILanguageDirection languageDirection)
		{
			// dueDate is left out when it equals DateTime.MaxValue, which is treated as "no due
			// date". The project Guid is written as the number attribute. A null customer element
			// is simply left out.
			return new XElement(
					"taskInfo",
					new XAttribute("taskId", Task.Id),
					new XAttribute("runAt", _runAt.ToString()),
					new XAttribute("runTime", AutomaticTaskHelper.FormatTaskRunTime(TaskRunTime)),
					new XElement(
							"project",
							new XAttribute("name", CurrentProject.Name),
							new XAttribute("number", CurrentProject.Guid),
							CurrentProject.DueDate != DateTime.MaxValue ? new XAttribute("dueDate", CurrentProject.DueDate.ToString()) : null),
					new XElement(
							"language",
							new XAttribute("lcid", languageDirection.TargetLanguage.CultureInfo.LCID),
							new XAttribute("name", languageDirection.TargetLanguage.DisplayName)),
					CreateCustomerElement());
		}
		
		/// <summary>
		/// Returns null, meaning no customer element, when there is no customer or its name is null
		/// or empty. The email attribute is left out when the email is null or empty.
		/// </summary>
		private XElement CreateCustomerElement()
		{
			if (CurrentProject.Customer == null || string.IsNullOrEmpty(CurrentProject.Customer.Name))
			{
				return null;
			}

			return new XElement(
					"customer",
					new XAttribute("name", CurrentProject.Customer.Name),
					string.IsNullOrEmpty(CurrentProject.Customer.Email) ? null : new XAttribute("email", CurrentProject.Customer.Email));
		}
	}
}
