using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
	/// <summary>
	/// Bilingual content handler that counts one file's segments into analysis bands; a single
	/// instance serves one file, created by AnalysisDataCollectorX and keyed by its file index.
	/// </summary>
	public class AnalysisContentProcessorX : AbstractBilingualFileTypeComponent, IBilingualContentHandler, IDisposable
	{
		/// <summary>
		/// Index of corresponding file in project file collection 
		/// </summary>
		private readonly int _fileIndex;

		/// <summary>
		/// Translation memory task settings
		/// </summary>
		private readonly TranslationMemorySettings _tmSettings;

		/// <summary>
		/// Analysis task settings
		/// </summary>
		public AnalysisTaskSettings AnalysisSettings { get; set; }

		/// <summary>
		/// Data storage used for repetition data
		/// </summary>
		private readonly IAnalysisDataStorage _dataStorage;

		/// <summary>
		/// Count data helper
		/// </summary>
		protected AnalysisCountDataHelper _countDataHelper;

		/// <summary>
		/// Set in InitializeProcessor and cleared in Complete, so ProcessParagraphUnit throws if
		/// called before initialization or after completion.
		/// </summary>
		protected ITranslationMemoryLookup _translationMemoryLookup;
		/// <summary>
		/// CAUTION!
		/// <para>
		/// Since AnalysisContentProcessorX is a member instance of a task instance
		/// It is important that the list property is initialized within the content handler scope
		/// </para>
		/// </summary>
		private IAnalysisBand[] _analysisBands;

		/// <summary>
		/// CAUTION! 
		/// <para>
		/// Used for the cancel signal from 
		/// another thread than the executing thread
		/// </para>
		/// </summary>
		private volatile bool _cancelled;

		/// <summary>
		/// Store the analysis results
		/// </summary>
		private readonly UnknownSegmentList _segmentData;

		/// <summary>
		/// Processor to avoid double lookups within TMs
		/// </summary>
		private ITranslationMemoryLookupContentProcessor _translationMemoryLookupContentProcessor;
		
		/// <summary>
		///     Current document being processed.
		/// </summary>
		private ITranslatableFile CurrentDocument => ExecutingTaskFile.TranslatableFile;

		public IExecutingTaskFile ExecutingTaskFile { get; set; }

		/// <summary>
		/// Language direction for current file
		/// </summary>
		public ILanguageDirection LanguageDirection { get; set; }
		
		/// <summary>
		/// Word counts for this file
		/// </summary>
		public WordCounts TaskFileWordCounts => _countDataHelper?.TaskFileWordCounts;

		/// <summary>
		/// List containing word counts for child files
		/// </summary>
		public IList<FileWordCounts> ChildFilesWordCounts => _countDataHelper?.ChildFilesWordCounts;
		/// <summary>
		/// The analysis task report for the analysis
		/// </summary>
		public AnalysisTaskReport Report { get; set; }

		/// <summary>
		/// Set by the collector so that repetitions found in this file can be moved into the cross
		/// file counts of the file they belong to.
		/// </summary>
		public UpdateCrossFileRepetitionsDelegate UpdateCrossFileRepetitions;

		internal AnalysisContentProcessorX(int fileIndex, AnalysisTaskSettings analysisSettings, TranslationMemorySettings translationMemorySettings, ILanguageDirection languageDirection, IAnalysisDataStorage dataStorage, UnknownSegmentList segmentData)
		{
			_fileIndex = fileIndex;
			_dataStorage = dataStorage;
			_segmentData = segmentData;
			_tmSettings = translationMemorySettings;
			LanguageDirection = languageDirection;
			AnalysisSettings = analysisSettings;
		}

		private MessageProcessorHelper _messageHelper;
		protected bool _searchResultsHasErrors;
		public void InitializeProcessor(IProject project,
			ITranslationMemoryLookupContentProcessor translationMemoryLookupContentProcessor, IExecutingTaskFile executingTaskFile)
		{

			// Bands are read from the project here, so the count helper built by Initialize must
			// come after this call, not in the constructor.
			_analysisBands = project.AnalysisBands;
			_translationMemoryLookup = translationMemoryLookupContentProcessor.TranslationMemoryLookup;
			_translationMemoryLookupContentProcessor = translationMemoryLookupContentProcessor;
			ExecutingTaskFile = executingTaskFile;
			_searchResultsHasErrors = false;


			// Counts are created only once; a later Initialize call from the parser replaces them
			// with fresh counts for the same bands.
			if (_countDataHelper == null)
				Initialize(null);
		}

		public void Initialize(IDocumentProperties documentInfo)
		{
			// Initialize analysis;
			_countDataHelper = AnalysisCountDataHelper.CreateInstance(_analysisBands, AnalysisSettings, _tmSettings, LanguageDirection, ItemFactory, _dataStorage, _fileIndex, _segmentData);
			_countDataHelper.Initialize();
		}

		public void SetFileProperties(IFileProperties fileInfo)
		{
			// Set file info in analysis
			_countDataHelper.SetFileProperties(CurrentDocument, fileInfo);
		}


		public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			CheckCancel();

			// Null, structure and locked paragraph units are skipped entirely, so none of their
			// segments count as new or repeated.
			if (ValidateParagraphUnit(paragraphUnit))
				return;

			// A paragraph unit with a single segment is passed along so the count data can treat
			// it differently from multi-segment units.
			var onlyOneSegment = paragraphUnit.SegmentPairs.Count() == 1;

			var reportLockedSegmentsSeparately = AnalysisSettings.ReportLockedSegmentsSeparately;


			foreach (var segmentPair in paragraphUnit.SegmentPairs)
			{
				CheckCancel();

				// Locked segments are skipped only when exclusion is on; otherwise they are
				// counted, separately if ReportLockedSegmentsSeparately is set.
				if (segmentPair.Properties.IsLocked && AnalysisSettings.ExcludeLockedSegments)
					continue;

				var results = _translationMemoryLookup.GetAnalysisSearchResults(paragraphUnit.Properties.ParagraphUnitId, segmentPair.Properties.Id);
				
				// A missing or empty result only raises a flag; the segment is still counted, and
				// the flag decides in Complete whether lookup messages are reported.
				if ((results == null) || (results.Results.Count == 0))
				{
					_searchResultsHasErrors = true;
				}


				var translationUnitData = _countDataHelper.ProcessSegmentFromParagraph(paragraphUnit, segmentPair, results, onlyOneSegment, reportLockedSegmentsSeparately);
				if (translationUnitData != null)
				{
					// A non-null result means this segment repeats one already stored for another
					// file, whose counts must be moved.
					UpdateCrossFileRepetitions?.Invoke(translationUnitData);
				}
			}
		}

		public void FileComplete()
		{
			_countDataHelper.FileComplete();
		}

		public void Complete()
		{
			// Messages are reported only when a lookup returned nothing and the lookup processor
			// actually collected messages.
			if (_searchResultsHasErrors && _translationMemoryLookupContentProcessor.Messages.Any())
			{
				// prevent it to fire on every document
				if (_messageHelper == null)
				{
					_messageHelper = new MessageProcessorHelper(ExecutingTaskFile, StringResources.AnalysisReport_Name);
				}


				_messageHelper.ReportMessage(_translationMemoryLookupContentProcessor.Messages);
			}

			_translationMemoryLookup = null;

			// With cross file repetitions off, each file owns its storage, so it is emptied once
			// the file is done; with them on, the shared storage must keep its data for later
			// files.
			if (!AnalysisSettings.ReportCrossFileRepetitions)
				_dataStorage.ResetRepetitionData();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

			// Releases the count data; the callback is dropped so the collector is no longer
			// reachable from this processor.
			_countDataHelper?.Clear();

			UpdateCrossFileRepetitions = null;
		}

		public List<ISegment> FrequentSegments
		{
			get
			{
				if (AnalysisSettings == null)
				{
					throw new AutomaticTaskException("Analysis Settings not set");
				}

				return _countDataHelper.GetFrequentSegments(AnalysisSettings.FrequentSegmentsNoOfOccurrences);
			}
		}

		public List<ISegment> UnknownSegments
		{
			get
			{
				if (AnalysisSettings == null)
				{
					throw new AutomaticTaskException("Analysis Settings not set");
				}

				return _countDataHelper.GetUnknownSegments(AnalysisSettings.UnknownSegmentsMaximumMatchValue);
			}
		}

		#region Cancel handling
		/// <summary>
		/// CAUTION!
		/// <para>
		/// Marshaling this to return the "original" value
		/// </para>
		/// </summary>
		public bool Cancelled
		{
			// Written from another thread; the volatile field makes the new value visible to the
			// checks run during processing.
			set => _cancelled = value;
			get => _cancelled;
		}

		/// <summary>
		/// Test if the job should cancel now
		/// </summary>
		private void CheckCancel()
		{
			// Checked before each paragraph unit and each segment, so a cancel takes effect within
			// one segment.
			if (_cancelled)
			{
				throw new CancelException();
			}
		}
		#endregion

		#region content handling

		private bool ValidateParagraphUnit(IParagraphUnit paragraphUnit)
		{
			if (_translationMemoryLookup == null)
			{
				throw new AutomaticTaskException("Invalid translationMemoryLookup");
			}

			if (paragraphUnit == null)
			{
				return true;
			}

			if (paragraphUnit.IsStructure)
			{
				return true;
			}

			// Any lock type other than Unlocked skips the whole unit, regardless of the segment
			// level lock settings.
			if (paragraphUnit.Properties.LockType != Garletor.FileTypeSupport.Framework.NativeApi.LockTypeFlags.Unlocked)
			{
				return true;
			}

			return false;
		}
		#endregion

	}
}
