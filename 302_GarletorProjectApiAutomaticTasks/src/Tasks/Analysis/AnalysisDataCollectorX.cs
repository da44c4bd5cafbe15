using Garletor.FileTypeSupport.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
	/// <summary>
	/// Class used to collect analysis data from all content processors.
	/// <para>
	/// Cross file repetitions are computed using an analysis data store.
	/// </para>
	/// </summary>
	public class AnalysisDataCollectorX : IDisposable
	{
		private IAnalysisDataStorage _crossFileRepetitionsStorage;
		private UnknownSegmentList _segmentData;

		/// <summary>
		/// The analysis content processors, one per file
		/// </summary>
		public Dictionary<int, AnalysisContentProcessorX> ContentProcessors { get; set; }

		/// <summary>
		/// Moves the counts of a repeated translation unit to the cross file repetitions of its file
		/// </summary>
		/// <param name="tud">Data of the repeated translation unit</param>
		public void UpdateCrossFileRepetitions(TranslationUnitData tud)
		{
			// Update the report data
			if (!ContentProcessors.ContainsKey(tud.FileIndex))
				return;
			// Stays null for categories not listed here, so no counts are moved for them.
			ICountData countData = null;
			var wc = ContentProcessors[tud.FileIndex].TaskFileWordCounts;
			// The repeat was first counted under its own category in its file; this finds that
			// bucket so the counts can be moved out of it.
			switch (tud.SegmentType.Type)
			{
				case SegmentCategoryTypeEnum.New:
					countData = wc.New;
					break;
				case SegmentCategoryTypeEnum.InternalRepetition:
					countData = wc.InternalRepetitions;
					break;
				case SegmentCategoryTypeEnum.CrossFileRepetition:
					countData = wc.CrossFileRepetitions;
					break;
				case SegmentCategoryTypeEnum.InternalFuzzy:
					// FuzzyIndex selects the band, so it must lie within the InternalFuzzy and
					// Fuzzy arrays of this file.
					countData = wc.InternalFuzzy[tud.SegmentType.FuzzyIndex];
					break;

				case SegmentCategoryTypeEnum.Fuzzy:
					countData = wc.Fuzzy[tud.SegmentType.FuzzyIndex];
					break;
			}

			if (countData != null)
			{
				// Decrement and increment use the same data, so the file total stays unchanged;
				// e.g. 12 words leave New and 12 words join CrossFileRepetitions.
				countData.Decrement(tud.SegmentCountData);
				wc.CrossFileRepetitions.Increment(tud.SegmentCountData);

				// Internal repetitions of the same unit are moved too, but only when at least one
				// segment was recorded.
				if (tud.InternalRepetitionsCountData is { Segments: > 0 })
				{
					wc.InternalRepetitions.Decrement(tud.InternalRepetitionsCountData);
					wc.CrossFileRepetitions.Increment(tud.InternalRepetitionsCountData);
				}
			}
		}

		/// <summary>
		/// Create an object of AnalysisDataCollectorX
		/// </summary>
		public AnalysisDataCollectorX(IList<Pair<int, IExecutingTaskFile>> files)
		{
			ContentProcessors = new Dictionary<int, AnalysisContentProcessorX>();
			Initialize(files);
		}

		/// <summary>
		/// General disposing.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes of the resources (other than memory) used by the current instance of <see cref="AnalysisDataCollectorX"/>.
		/// </summary>
		/// <param name="disposing">Specifies whether to release both managed and unmanaged resources (true) or only unmanaged ones (false).</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

			foreach (var processor in ContentProcessors.Values)
			{
				processor.Dispose();
			}

			ContentProcessors.Clear();
		}

		/// <summary>
		/// Create one content processor per file
		/// </summary>
		/// <param name="files">Indexed task files</param>
		private void Initialize(IList<Pair<int, IExecutingTaskFile>> files)
		{
			if ((files == null) || (!files.Any()))
				return;

			// Settings are read from the first file only and shared by every processor, so all
			// files are analysed with the same options.
			var firstFile = files.First();
			var analysisSettings =
				firstFile.Second.TranslatableFile.Settings.GetSettingsGroup<AnalysisTaskSettings>();
			var tmSettings =
				firstFile.Second.TranslatableFile.Settings.GetSettingsGroup<TranslationMemorySettings>();
			if (analysisSettings.ExportFrequentSegments || analysisSettings.ExportUnknownSegments)
			{
				// The list stays null unless an export is requested, and every processor gets the
				// same instance.
				_segmentData = new UnknownSegmentList();
			}

			// TAKE ALL LANGUAGE DIRECTIONS FROM THE TASK FILES ...

			foreach (var file in files)
			{
				var taskFile = file.Second;
				var languageDirection = taskFile.TranslatableFile.LanguageDirection;

				var analysisDataStorage = GetAnalysisDataStorage(languageDirection, analysisSettings, tmSettings,taskFile.Task.ObjectsCache);
				// Throws on a duplicate file index, since the dictionary key must be unique.
				ContentProcessors.Add(file.First, new AnalysisContentProcessorX(file.First, analysisSettings, tmSettings, languageDirection, analysisDataStorage, _segmentData));

				ContentProcessors[file.First].UpdateCrossFileRepetitions =
					UpdateCrossFileRepetitions;
			}

		}

		/// <summary>
		/// Get an instance of an analysis data storage
		/// </summary>
		/// <param name="languageDirection">Language direction</param>
		/// <param name="analysisSettings">Analysis task settings</param>
		/// <param name="translationMemorySettings">Translation memory settings</param>
		/// <param name="objectsCache">Language objects cache</param>
		/// <returns>Analysis data storage</returns>
		private IAnalysisDataStorage GetAnalysisDataStorage(ILanguageDirection languageDirection, AnalysisTaskSettings analysisSettings, TranslationMemorySettings translationMemorySettings, ILanguageObjectsCache objectsCache)
		{
			// Without cross file repetitions each file gets its own storage, so no repeats are
			// seen across files.
			if (!analysisSettings.ReportCrossFileRepetitions)
			{
				return CreateAnalysisDataStorage(languageDirection, analysisSettings, translationMemorySettings, objectsCache);
			}

			// If cross file repetitions are to be computed, we need only 1 storage for all files
			return _crossFileRepetitionsStorage ??
			       (_crossFileRepetitionsStorage = CreateAnalysisDataStorage(languageDirection, analysisSettings, translationMemorySettings, objectsCache));
		}

		private static IAnalysisDataStorage CreateAnalysisDataStorage(ILanguageDirection languageDirection,
			AnalysisTaskSettings analysisSettings, TranslationMemorySettings translationMemorySettings, ILanguageObjectsCache objectsCache)
		{
			// Internal fuzzy leverage needs fuzzy search, which only the file based TM offers;
			// otherwise an in-memory cache is used.
			if (analysisSettings.ReportInternalFuzzyMatchLeverage)
			{
				var recognizers = objectsCache.GetRecognizers(languageDirection);
				return new AnalysisStorageFileBasedTM(recognizers, languageDirection, analysisSettings, translationMemorySettings);
			}

			// NOT internal fuzzy leverage
			var tlsProvider = objectsCache.GetLanguageTools(languageDirection);
			return new AnalysisStorageMemoryCache(tlsProvider, translationMemorySettings);
		}
	}
}
