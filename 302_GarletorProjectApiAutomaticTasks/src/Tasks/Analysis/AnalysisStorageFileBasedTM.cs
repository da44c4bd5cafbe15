using System;
using System.Globalization;
using System.IO;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
	/// <summary>
	/// Analysis storage class used to store repetition data. 
	/// It is based on a file based translation memory where the actual repetition data is stored.
	/// </summary>
	class AnalysisStorageFileBasedTM : IAnalysisDataStorage
	{
		/// <summary>
		/// The analysis translation memory where translation units are stored
		/// </summary>
		private AbstractLocalTranslationMemory _analysisTm;

		/// <summary>
		/// The builtin recognizer for the source language of the current language direction
		/// </summary>
		private readonly BuiltinRecognizers _recognizers;

		/// <summary>
		/// The source language for the current language direction
		/// </summary>
		private readonly CultureInfo _sourceLanguage;

		/// <summary>
		/// Analysis task settings
		/// </summary>
		private readonly AnalysisTaskSettings _analysisSettings;

		/// <summary>
		/// Search settings used for doing search for 100% matches
		/// </summary>
		private SearchSettings _tmLookupSettings;

		/// <summary>
		/// Search settings used for doing fuzzy search
		/// </summary>
		private SearchSettings _tmFuzzyLookupSettings;

		/// <summary>
		/// Import settings used when adding translation units to the analysis translation memory
		/// </summary>
		private ImportSettings _tmUpdateSettings;

		/// <summary>
		/// Full path to analysis translation memory
		/// </summary>
		private string _analysisTmFilename;
		/// <summary>
		/// Full path to analysis translation memory
		/// </summary>
		public string AnalysisTmFilename
		{
			get
			{
				if (string.IsNullOrEmpty(_analysisTmFilename))
				{
					try
					{
						// A random name in the temp folder is reserved and the path kept; the file
						// itself is created later by the translation memory.
						_analysisTmFilename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
						File.Delete(_analysisTmFilename);
					}
					catch (Exception e)
					{
						throw new AutomaticTaskException("Unable to create temporary analysis TM (" + e.Message + ")");
					}
				}
				return _analysisTmFilename;
			}
		}

		/// <summary>
		/// Create an instance for AnalysisStorageFileBasedTM
		/// </summary>
		/// <param name="recognizers">Builtin recognizer for source language</param>
		/// <param name="languageDirection">Language direction of the analyzed files</param>
		/// <param name="analysisSettings">Analysis task settings</param>
		/// <param name="tmSettings">Translation memory settings</param>
		public AnalysisStorageFileBasedTM(BuiltinRecognizers recognizers, ILanguageDirection languageDirection, AnalysisTaskSettings analysisSettings, TranslationMemorySettings tmSettings)
		{
			_recognizers = recognizers;
			_analysisSettings = analysisSettings;
			_sourceLanguage = languageDirection.SourceLanguage.CultureInfo;

			// Create search settings for analysis lookup
			CreateTMSettings(tmSettings);

			// Create the analysis local translation memory
			CreateAnalysisTranslationMemory();
		}

		/// <summary>
		/// Add a translation unit to the analysis translation memory
		/// </summary>
		public ImportResult AddTranslationUnit(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult)
		{
			TranslationUnitExtentions.AddFileIndexDataField(tu, fileIndex);
			// Adds a single unit and returns its only import result; the FileIndex field lets
			// later searches tell which file added it.
			return _analysisTm.LanguageDirections[0].AddTranslationUnitsMasked(new[] { tu }, _tmUpdateSettings, null)[0];
		}

		/// <summary>
		/// Return translation unit data for a previously added translation unit.
		/// </summary>
		/// <param name="tu">Already added translation unit</param>
		/// <returns>Translation unit data</returns>
		public TranslationUnitData GetTranslationUnitData(TranslationUnit tu)
		{
			// Nothing beyond the unit itself is tracked, since counts are not kept in memory here.
			return new TranslationUnitData(tu, true);
		}

		/// <summary>
		/// Nothing is stored in memory for this implementation.
		/// </summary>
		public void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData)
		{
		}

		public bool CheckIfCrossFileRepetitionUpdate(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult)
		{
			// Always false: this storage never reports a cross file repetition through this check.
			return false;
		}

		public SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }

		/// <summary>
		/// Search analysis translation memory for a segment
		/// </summary>
		/// <param name="segment">Segment to search</param>
		/// <returns>Search results</returns>
		public SearchResults SearchSegment(Segment segment)
		{
			// Exact search with at most one result, used to detect repetitions.
			return _analysisTm.LanguageDirections[0].SearchSegment(_tmLookupSettings, segment);
		}

		/// <summary>
		/// Search fuzzy analysis translation memory for a segment
		/// </summary>
		/// <param name="segment">Segment to search</param>
		/// <param name="fileIndex">Index of current file</param>
		/// <returns>Search results</returns>
		public SearchResults FuzzySearchSegment(Segment segment, int fileIndex)
		{
			SetInternalFuzzyMatchPenalty(fileIndex);
			return _analysisTm.LanguageDirections[0].SearchSegment(_tmFuzzyLookupSettings, segment);
		}


		/// <summary>
		/// Reset all repetition data
		/// </summary>
		public void ResetRepetitionData()
		{
			// The same file path is reused: the old file is deleted and an empty TM is saved under
			// that name.
			DeleteAnalysisTranslationMemory();
			CreateAnalysisTranslationMemory();
		}

		/// <summary>
		/// Clear all data
		/// </summary>
		public void Clear()
		{
			DeleteAnalysisTranslationMemory();
		}

		/// <summary>
		/// Create intance for analysis translation memory 
		/// </summary>
		private void CreateAnalysisTranslationMemory()
		{
			// Create file based translation memory in temporary file
			_analysisTm = new FileBasedTranslationMemory(AnalysisTmFilename,
				"Temporary analysis translation memory",
				_sourceLanguage, _sourceLanguage,
				FuzzyIndexes.SourceWordBased, _recognizers)
			{
				TokenizerFlags = TokenizerFlags.DefaultFlags,
				WordCountFlags = WordCountFlags.BreakOnApostrophe,
				FieldDefinitions = { new Field("FileIndex", FieldValueType.Integer) }
			};

			// Save the empty translation memory
			_analysisTm.Save();
		}

		/// <summary>
		/// Create analysis search settings and analysis update settings
		/// </summary>
		/// <param name="tmSettings">Translation memory settings</param>
		private void CreateTMSettings(TranslationMemorySettings tmSettings)
		{
			// Create search settings for analysis lookup
			CreateTMLookupSettings(tmSettings);

			// Create search settings for fuzzy analysis lookup
			_tmFuzzyLookupSettings = tmSettings.CreateTranslationSearchSettingsWithoutFilters();

			// Create update settings
			_tmUpdateSettings = new ImportSettings
			{
				ExistingFieldsUpdateMode = ImportSettings.FieldUpdateMode.Overwrite
			};
		}

		/// <summary>
		/// Create TM lookup settings
		/// 100% and return the first result only, do not compute TPs
		/// </summary>
		/// <param name="tmSettings">Translation memory settings</param>
		private void CreateTMLookupSettings(TranslationMemorySettings tmSettings)
		{
			// search rule for 101% matches (same as multi language export code)
			_tmLookupSettings = tmSettings.CreateTranslationSearchSettingsWithoutFilters();

			// this should be 101 but we have 100 here for 
			// backward compatibility (4106)
			_tmLookupSettings.MinScore = 100;
			// One exact result is enough to tell whether a segment repeats, and proposals are not
			// needed.
			_tmLookupSettings.MaxResults = 1;
			_tmLookupSettings.Mode = SearchMode.ExactSearch;
			_tmLookupSettings.ComputeTranslationProposal = false;
		}

		/// <summary>
		/// Delete analysis translation memory
		/// </summary>
		private void DeleteAnalysisTranslationMemory()
		{
			// Nothing to delete once cleared; a second Clear or Dispose does nothing.
			if (_analysisTm == null)
				return;

			if (!string.IsNullOrEmpty(_analysisTmFilename) && File.Exists(_analysisTmFilename))
				File.Delete(_analysisTmFilename);
			_analysisTm = null;
		}

		/// <summary>
		/// Set internal fuzzy match penalty.
		/// Find all the internal fuzzy matches with an internal fuzzy match penalty that 
		/// would bring them above the minimum match threshold used for TM lookup.
		/// </summary>
		private void SetInternalFuzzyMatchPenalty(int fileIndex)
		{
			// A file filter matters only when one shared TM holds units from several files.
			if (!_analysisSettings.ReportInternalFuzzyMatchLeverage || !_analysisSettings.ReportCrossFileRepetitions)
				return;
			// Remove filter with internal fuzzy match penalty for previous analyzed file
			_tmFuzzyLookupSettings.RemoveFilter("FileIndexFilter");

			// Create filter expression for FileIndex equal to current file index
			var parser = new FilterExpressionParser(_analysisTm.FieldDefinitions);
			if (parser == null)
			{
				throw new AutomaticTaskException("Unable to create FilterExpressionParser");
			}
			var expression = parser.Parse(String.Format("{0}={1}", "FileIndex", fileIndex));
			if (expression == null)
			{
				throw new AutomaticTaskException("Unable to create FilterExpression");
			}

			// Create and add filter to search settings
			var filter = new Filter(expression, "FileIndexFilter", 101 - _tmFuzzyLookupSettings.MinScore);
			if (filter == null)
			{
				throw new AutomaticTaskException("Unable to create filter");
			}
			_tmFuzzyLookupSettings.AddFilter(filter);
		}
	}
}
