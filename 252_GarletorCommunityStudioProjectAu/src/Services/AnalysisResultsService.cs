/*
 * Builds an analysis report for a project: each language direction with a valid target language
 * contributes its project analysis statistics and, on request, a count of lines from its target
 * files. Those two values are kept in dictionaries keyed by direction. A second pass hands each
 * direction's entry, in project order, to the statistics service to append to the result. A final
 * "Total" row combines every direction's statistics and the sum of all line counts. The line limit
 * passed with each row comes from the settings service.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.Community.Studio.Project.Automation.Service.Services.Analyse;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	public class AnalysisResultsService : IAnalysisResultService
	{
		private readonly IAnalysisStatisticService analysisStatisticService;
		private readonly ISettingsService settingsService;

		public AnalysisResultsService(
			IAnalysisStatisticService analysisStatisticService, ISettingsService settingsService)
		{
			this.analysisStatisticService = analysisStatisticService;
			this.settingsService = settingsService;
		}

		/// <summary>
		/// Line counting parses every target file, so it only runs when lineIncludeSpaces is true;
		/// otherwise each direction records 0 lines.
		/// </summary>
		public AnalysisResult Build(IProject project, bool lineIncludeSpaces = false)
		{
			var analysisResult = new AnalysisResult();
			var analysisStatisticsList = new List<IAnalysisStatistics>();
			var langDirStatistic = new Dictionary<ILanguageDirection, IAnalysisStatistics>();
			var langDirToLinesNumberCount = new Dictionary<ILanguageDirection, int>();

			var settings = settingsService.GetSettings();
			var lineCount = settings.LineCount;

			var fileTypeManager = project.FileTypeConfiguration.FilterManager;
			// The project's settings bundle is assigned before the loop requests any converter, so
			// each converter is built against this project's settings.
			fileTypeManager.SettingsBundle = project.Settings;
			foreach (var langDir in project.LanguageDirections)
			{
				// exclude templates
				if (Language.IsNullOrInvalid(langDir.TargetLanguage))
				{
					continue;
				}

				var langDirAnalysis = project.GetAnalysisStatistics(langDir);
				analysisStatisticsList.Add(langDirAnalysis);

				// Dictionary.Add throws if the same direction appears twice in
				// project.LanguageDirections.
				langDirStatistic.Add(langDir, langDirAnalysis);
				if (lineIncludeSpaces)
				{
					var bilingualTargetFilesForLanguageDirection = project.GetTranslatableFiles(langDir.TargetLanguage);

					var numberOfLines = 0;

					foreach (var bilingualTargetFile in bilingualTargetFilesForLanguageDirection)
					{
						// Only target-side files are counted; files flagged as source are skipped.
						if (bilingualTargetFile.IsSource)
						{
							continue;
						}

						// The converter writes its bilingual output to a sibling path ending in
						// ".tmp" next to the local file.
						var bilingualTempFile = bilingualTargetFile.LocalFilePath + ".tmp";

						var bilingualConverter = fileTypeManager.GetConverterToDefaultBilingual(new[] { bilingualTargetFile.LocalFilePath }, bilingualTempFile, langDir.TargetLanguage, null, null);

						// A new processor per file holds that file's count, which is added to the
						// direction's running total once parsing finishes.
						var lineProcessor = new LineEmptySpacesAnalysisProcessor(langDir.SourceLanguage);
						bilingualConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(lineProcessor));

						// TotalCount is read only after Parse has pushed the file's content
						// through the processor.
						bilingualConverter.Parse();

						numberOfLines += lineProcessor.TotalCount;
					}

					langDirToLinesNumberCount.Add(langDir, numberOfLines);
				}
				else
				{
					langDirToLinesNumberCount.Add(langDir, 0);
				}
			}

			// The compound statistic covers the same valid directions gathered above and backs the
			// "Total" row.
			var cumulativeAnalysisStatistics = new CompoundAnalysisStatistics(analysisStatisticsList);

			// The dictionaries hold only valid targets, so template directions are skipped here
			// as well.
			foreach (var langDir in project.LanguageDirections)
			{
				if (!langDirStatistic.ContainsKey(langDir))
				{
					continue;
				}

				analysisStatisticService.AddAnalysisStatistic(analysisResult, langDirStatistic[langDir], langDir.GetLanguagePair(), lineCount, langDirToLinesNumberCount[langDir]);
			}

			// Example: two directions counting 120 and 80 lines give a total of 200; with
			// lineIncludeSpaces false every entry is 0, so the total is 0.
			var totalNumberOfLinesForAll = langDirToLinesNumberCount.Values.Sum();
			//add total 
			analysisStatisticService.AddAnalysisStatistic(analysisResult, cumulativeAnalysisStatistics, new Models.LanguagePair() { DisplayName = "Total" }, lineCount, totalNumberOfLinesForAll);
			return analysisResult;
		}
	}
}
