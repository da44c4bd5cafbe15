/*
 * Finds internal leverage for a segment pair against an analysis store that several files share.
 * It builds a source-only translation unit and runs search-then-add while holding a lock on the
 * store. A miss checks AdaptiveMT metadata or looks for an internal fuzzy match, then stores the
 * unit. A new entry is also recorded in the unknown-segment list. A hit is classed as a same-file
 * repetition, a cross-file repetition update or a cross-file repetition. The segment list answers
 * the queries for low-scoring and frequent segments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi.AutomaticTasks.Analysis;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;
using Garletor.Core.LanguageProcessing.Resources;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
  /// <summary>
  /// Outcome of one GetInternalLeverage call; a fresh instance with every flag false and null
  /// references means no internal leverage was found.
  /// </summary>
  public class InternalMatchResult
  {
    public bool CrossFileRepetition { get; set; }
    public bool CrossFileRepetitionUpdate { get; set; }
    public bool LocalRepetition { get; set; }
    public bool NewLearnings { get; set; }
    public bool NewBaseline { get; set; }
    public SearchResult InternalFuzzy { get; set; }
    /// <summary>
    /// Set only when CrossFileRepetitionUpdate is true, to the stored data of the matching unit.
    /// </summary>
    public TranslationUnitData CrossFileRepetitionData { get; set; }
  }
  public class InternalLeverageHelper
  {
    /// <summary>
    /// May be null; then no segments are recorded and both segment queries return null.
    /// </summary>
    UnknownSegmentList segmentData;
    private readonly CultureInfo sourceLanguage;
    private readonly CultureInfo targetLanguage;
    private readonly IDocumentItemFactory itemFactory;
    private readonly AnalysisTaskSettings analysisSettings;
    /// <summary>
    /// Compared with a stored unit's FileIndex to tell same-file from cross-file repetitions.
    /// </summary>
    private readonly int fileIndex;
    /// <summary>
    /// Also serves as the lock object, so callers sharing this store serialize their search-and-add
    /// sequences.
    /// </summary>
    private readonly IAnalysisDataStorage dataStorage;
    /// <summary>
    /// Gets analyzis settings
    /// </summary>
    public AnalysisTaskSettings AnalysisSettings { get { return analysisSettings; } }
    /// <summary>
    /// Gets or sets the external delegate
    /// </summary>
    public SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer
    {
      get
      {
        // The recognizer lives on the store, so Clear's reset to null goes through to it.
        return dataStorage.SegmentCategoryRecognizer;
      }
      set
      {
        dataStorage.SegmentCategoryRecognizer = value;
      }
    }
    internal InternalLeverageHelper(ILanguageDirection languageDirection, AnalysisTaskSettings analysisSettings,
      IDocumentItemFactory itemFactory,
      IAnalysisDataStorage dataStorage, int fileIndex, UnknownSegmentList segmentData)
    {
      sourceLanguage = languageDirection.SourceLanguage.CultureInfo;
      targetLanguage = languageDirection.SourceLanguage.CultureInfo;
      this.analysisSettings = analysisSettings;
      this.itemFactory = itemFactory;
      this.fileIndex = fileIndex;
      this.dataStorage = dataStorage;
      this.segmentData = segmentData;
    }
    /// <summary>
    /// Gets internal leverage
    /// </summary>
    /// <param name="segment">Segment</param>
    /// <param name="mainTmResults">Results as returned by main TM</param>
    /// <param name="countData">Count data</param>
    public InternalMatchResult GetInternalLeverage(ISegmentPair segment,
      SearchResults mainTmResults, ICountData countData, int scoringResult)
    {
      // Throws ArgumentNullException for a null segment; a null unit yields an empty result.
      var tu = BuildLinguaTranslationUnit(segment);
      var internalMatchResult = new InternalMatchResult();
      if (tu == null)
      {
        return internalMatchResult;
      }
      // Every unit this helper adds carries Unknown origin and Unspecified confirmation, whatever
      // the segment's own state.
      tu.Origin = TranslationUnitOrigin.Unknown;
      tu.ConfirmationLevel = ConfirmationLevel.Unspecified;
      // The main TM's best score is taken before locking; it becomes the score stored in
      // segmentData, which GetUnknownSegments later compares.
      int maxMatchValue = mainTmResults.GetBestScore();
      // Holding the lock from search through add means two equal segments cannot both miss and
      // both be added; the finally block always releases it.
      Monitor.Enter(dataStorage);
      try
      {
        var searchResults = dataStorage.SearchSegment(tu.SourceSegment);
        // A virtual translation or an empty result counts as a miss.
        if (searchResults.CheckIfVirtualTranslation() || searchResults == null || searchResults.Count == 0)
        {
          if (mainTmResults != null && mainTmResults.Results != null && mainTmResults.Results.Any())
          {
            // Only the top main-TM result is checked; an "analysis" metadata key routes to
            // AdaptiveMT handling instead of internal fuzzy search.
            var best = mainTmResults.Results[0];
            if (best.MetaData != null && best.MetaData.ContainsKey("analysis"))
            {
              // this is AdaptiveMT so don't look for internal fuzzies
              GetAdaptiveMtInternalMatchResult(best, internalMatchResult);
            }
            else
            {
              GetInternalFuzzyMatch(tu, internalMatchResult);
            }
          }
          else
          {
            GetInternalFuzzyMatch(tu, internalMatchResult);
          }
          // The unit is added after the fuzzy lookup, so that search runs only against units
          // stored before this one.
          var result = dataStorage.AddTranslationUnit(tu, fileIndex, countData, internalMatchResult, scoringResult);
          // Only a NewEntry result is recorded, with frequency 1, keyed by the new unit's GUID.
          if (result != null && result.TuId != null && result.Action == Garletor.LanguagePlatform.TranslationMemory.Action.NewEntry)
          {
            if (segmentData != null)
            {
              segmentData.Add(result.TuId.Guid.ToString(), maxMatchValue, 1, segment.Source);
            }
          }
        }
        else
        {
          var sameFileData = searchResults.GetTranslationUnitData(dataStorage);
          // Same file index: the stored unit's internal-repetition counts are increased instead of
          // adding a new unit.
          if (sameFileData != null && sameFileData.FileIndex == fileIndex)
          {
            internalMatchResult.LocalRepetition = true;
            dataStorage.UpdateInternalRepetitionsCountData(searchResults[0].MemoryTranslationUnit, countData);
            // update the count for the existing TU
          }
          else if (analysisSettings.ReportCrossFileRepetitions && sameFileData != null && sameFileData.FileIndex > fileIndex)
          {
            internalMatchResult.CrossFileRepetitionUpdate = dataStorage.CheckIfCrossFileRepetitionUpdate(tu, fileIndex, countData, internalMatchResult, scoringResult);
            internalMatchResult.CrossFileRepetition = !internalMatchResult.CrossFileRepetitionUpdate;
            if (internalMatchResult.CrossFileRepetitionUpdate)
            {
              internalMatchResult.CrossFileRepetitionData = sameFileData;
            }
          }
          else if (analysisSettings.ReportCrossFileRepetitions)
          {
            internalMatchResult.CrossFileRepetition = true;
          }
          // Runs for every hit, even when cross-file reporting is off.
          searchResults.SetSegmentDataForExportFiles(maxMatchValue, segmentData);
        }
      }
      finally
      {
        Monitor.Exit(dataStorage);
      }
      return internalMatchResult;
    }
    private static void GetAdaptiveMtInternalMatchResult(SearchResult best, InternalMatchResult internalMatchResult)
    {
      // Reads the "analysis" metadata as JSON: zero edits marks a new baseline, any other count
      // marks new learnings.
      var result = JsonConvert.DeserializeObject<AdaptiveLearningsResultContract>(best.MetaData["analysis"].ToString());
      int edits = Convert.ToInt32(result.Metric.Edits);
      if (edits == 0)
      {
        internalMatchResult.NewBaseline = true;
      }
      else
      {
        internalMatchResult.NewLearnings = true;
      }
    }
    /// <summary>
    /// Builds a TranslationUnit object from a SegmentPair
    /// </summary>
    /// <param name="segment">Source segment pair</param>
    /// <returns>Translation unit</returns>
    public TranslationUnit BuildLinguaTranslationUnit(ISegmentPair segment)
    {
      if (segment == null)
      {
        throw new ArgumentNullException("segment");
      }
      // The source is used for both sides, so the unit is built from source content only.
      ISegmentPair sourceOnlyPair = itemFactory.CreateSegmentPair(segment.Source, segment.Source);
      LanguagePair inputLanguage = new LanguagePair(sourceLanguage, targetLanguage);
      TranslationUnit tu = TUConverter.BuildLinguaTranslationUnit(inputLanguage, sourceOnlyPair, segment.Source.ParentParagraphUnit.Properties, false, false, false);
      DebugOutputIdentityString(tu, true);
      return tu;
    }
    /// <summary>
    /// Debug-only: tokenizes the unit's source segment with all built-in recognizers, running the
    /// async call synchronously.
    /// </summary>
    [Conditional("DEBUG")]
    void DebugOutputIdentityString(TranslationUnit tu, bool flag)
    {
      var tools = new LanguageTools(new LanguageResources(sourceLanguage).ResourceDataAccessor, new CultureCode(sourceLanguage), null, BuiltinRecognizers.RecognizeAll, TokenizerFlags.DefaultFlags);
      LegacyAsyncHelpers.WrapAsyncCode(() => tools.EnsureTokenizedSegmentAsync(tu.SourceSegment));
    }
    /// <summary>
    /// Gets unknown segments - Segments which have a score less or equal than the maxMatchValue
    /// </summary>
    /// <param name="maxMatchValue">Maximum match value</param>
    /// <returns>List of unknown segments</returns>
    public List<ISegment> GetUnknownSegments(int maxMatchValue)
    {
      // The bound is inclusive: with maxMatchValue 70, a segment scored 70 is returned.
      if (segmentData != null)
      {
        return segmentData.Find(segment =>
        {
          return segment.Score <= maxMatchValue;
        });
      }
      return null;
    }
    /// <summary>
    /// Gets frequent occurring segments
    /// </summary>
    /// <param name="minimumNoOfOccurrences">Minimum number of occurrences</param>
    /// <returns>List of segments</returns>
    public List<ISegment> GetFrequentSegments(int minimumNoOfOccurrences)
    {
      if (segmentData != null)
      {
        return segmentData.Find(segment =>
        {
          // The bound is inclusive: with a minimum of 3, a segment seen 3 times qualifies.
          return segment.Frequency >= minimumNoOfOccurrences;
        });
      }
      return null;
    }
    /// <summary>
    /// Gets internal fuzzy match
    /// </summary>
    /// <param name="tu">Source TU</param>
    /// <param name="internalMatchResult">internal match result</param>
    private void GetInternalFuzzyMatch(TranslationUnit tu, InternalMatchResult internalMatchResult)
    {
      // With the setting off, InternalFuzzy stays null and the segment gets no internal fuzzy
      // category.
      if (!analysisSettings.ReportInternalFuzzyMatchLeverage)
      {
        return;
      }
      SearchResults internalFuzzyResults = dataStorage.FuzzySearchSegment(tu.SourceSegment, fileIndex);
      if (internalFuzzyResults != null && internalFuzzyResults.Count > 0)
      {
        // The first result is taken as the best internal fuzzy match.
        internalMatchResult.InternalFuzzy = internalFuzzyResults[0];
      }
    }
    /// <summary>
    /// Clears internal data
    /// </summary>
    public void Clear()
    {
      // Empties the shared store and drops the recognizer; segmentData is left as it is.
      dataStorage.Clear();
      SegmentCategoryRecognizer = null;
    }
  }
}
