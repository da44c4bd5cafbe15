/*
 * Search request and result shapes for the TM service, serialized with Json.NET. Requests carry a
 * source document or text plus settings. Results nest from RestSearchResultBase, which holds
 * scoring, placeables and context, through RestSearchResult, which adds the memory unit and
 * proposal documents, to RestSubsegmentSearchResult, which adds token index and count pairs and a
 * confidence. RestSegmentAndSubsegmentSearchResults extends the segment result set with a
 * collection of subsegment results. The combined segment-and-subsegment request lists the memories
 * to query, each with a required id and penalty.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.TmService.Sdk.Model.Search.Settings;

namespace Garletor.TmService.Sdk.Model.Search
{
  public class FragmentContext
  {
    /// <summary>
    /// Unlike the request members further down, both neighbours use Ignore handling, so a missing
    /// Previous or Following is left out of the JSON entirely rather than sent as null.
    /// </summary>
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public Core.Bcm.BcmModel.Fragment Previous { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public Core.Bcm.BcmModel.Fragment Following { get; set; }
  }

  /// <summary>
  /// Declared with public fields rather than properties; Json.NET serializes public fields as well,
  /// so all three still appear in the JSON.
  /// </summary>
  public class RestAppliedPenalty
  {
    public string FilterName;
    public int Malus;
    public string Type;
  }

  public class RestConcordanceSearch
  {
    public string SearchText { get; set; }

    public RestConcordanceSearchSettings Settings { get; set; }

    public bool IsTargetConcordanceSearch { get; set; }
  }

  public class RestDocumentSearch
  {
    public Core.Bcm.BcmModel.Document SearchDocument { get; set; }

    public string ResponseType { get; set; }

    public RestSearchSettings Settings { get; set; }

    public bool[] Mask { get; set; }
  }

  public class RestPlaceable
  {
    public int SourceTokenIndex { get; set; }

    public int TargetTokenIndex { get; set; }

    public string Type { get; set; }
  }

  /// <summary>
  /// Pairs a placeable on the document side with one on the memory side, each given by its source
  /// and target token indexes and a type string.
  /// </summary>
  public class RestPlaceableAssociation
  {
    public RestPlaceable Document { get; set; }

    public RestPlaceable Memory { get; set; }

    public string Type { get; set; }
  }

  /// <summary>
  /// Reached from each result through RestSearchResultBase.ScoringResult; AppliedPenalties lists
  /// each RestAppliedPenalty by filter name, malus and type.
  /// </summary>
  public class RestScoringResult
  {
    public List<RestAppliedPenalty> AppliedPenalties { get; set; }

    public int BaseScore { get; set; }

    public RestEditDistance EditDistance { get; set; }

    public bool IsExactMatch { get; set; }

    public bool IsStructureContextMatch { get; set; }

    public int Match { get; set; }

    public List<RestSegmentRange> MatchingConcordanceRanges { get; set; }

    public bool MemoryTagsDeleted { get; set; }

    public int ResolvedPlaceables { get; set; }

    public bool TagMismatch { get; set; }

    public bool TargetSegmentDiffers { get; set; }

    public string TextContextMatch { get; set; }

    public int TextReplacements { get; set; }

    public int PlaceableFormatChanges { get; set; }
  }

  public class RestSearchResult : RestSearchResultBase
  {
    public Core.Bcm.BcmModel.Document MemoryTranslationUnit { get; set; }

    public Core.Bcm.BcmModel.Document TranslationProposal { get; set; }
  }

  public class RestSearchResultBase
  {
    public int CascadeEntryIndex { get; set; }

    public TuContext ContextData { get; set; }

    public List<RestPlaceable> MemoryPlaceables { get; set; }

    public List<RestPlaceableAssociation> PlaceableAssociations { get; set; }

    public RestScoringResult ScoringResult { get; set; }
  }

  public class RestSearchResults
  {
    public Core.Bcm.BcmModel.Document SourceDocument { get; set; }

    public List<RestPlaceable> DocumentPlaceables { get; set; }

    public bool MultipleTranslations { get; set; }

    public RestWordCounts SourceWordCounts { get; set; }

    public List<RestSearchResult> Results { get; set; }

    public RestSortSpecification SortOrder { get; set; }

    public long SourceHash { get; set; }

    public int Count { get; set; }
  }

  /// <summary>
  /// Adds subsegment results to the ordinary segment result set, so one response can carry both
  /// kinds for the same source document.
  /// </summary>
  public class RestSegmentAndSubsegmentSearchResults : RestSearchResults
  {
    public RestSubsegmentSearchResultsCollection SubsegmentSearchResults { get; set; }
  }

  /// <summary>
  /// Extends the document search with subsegment settings and a condition; a null Condition is
  /// written as JSON null, and a set one as its enum name.
  /// </summary>
  public class RestSubsegmentDocumentSearch : RestDocumentSearch
  {
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public RestSubsegmentSearchSettings SubsegmentSettings { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    [JsonConverter(typeof(StringEnumConverter))]
    public RestSubsegmentSearchCondition? Condition { get; set; }
  }

  public class RestSubsegmentSearch
  {
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public Core.Bcm.BcmModel.Document SearchDocument { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public RestSubsegmentSearchSettings Settings { get; set; }
  }

  /// <summary>
  /// The three index-and-count pairs are shorts, each limited to the range -32768 to 32767, unlike
  /// the int token indexes in RestPlaceable.
  /// </summary>
  public class RestSubsegmentSearchResult : RestSearchResult
  {
    public short MatchTokenIndex { get; set; }

    public short MatchTokenCount { get; set; }

    public short QueryTokenIndex { get; set; }

    public short QueryTokenCount { get; set; }

    public short TranslationTokenIndex { get; set; }

    public short TranslationTokenCount { get; set; }

    public RestSubsegmentMatchType MatchType { get; set; }

    public string TranslationFeatureString { get; set; }

    public float Confidence { get; set; }
  }

  /// <summary>
  /// RestSubsegmentSearchResultsCollection holds a list of these groups alongside the source
  /// segment and its feature strings.
  /// </summary>
  public class RestSubsegmentSearchResults
  {
    public short SourceFeatureStartIndex { get; set; }

    public short SourceFeatureCount { get; set; }

    public short SignificantFeatureCount { get; set; }

    public List<RestSubsegmentSearchResult> Results { get; set; }
  }

  public class RestSubsegmentSearchResultsCollection
  {
    public Core.Bcm.BcmModel.Document SourceSegment { get; set; }

    public List<string> SourceSegmentFeatures { get; set; }

    public List<RestSubsegmentSearchResults> ResultsPerFragment { get; set; }
  }

  public class RestTextSearch
  {
    public string SearchText { get; set; }

    public RestSearchSettings Settings { get; set; }
  }

  public class RestWordCounts
  {
    public int Segments { get; set; }

    public int Words { get; set; }

    public int Characters { get; set; }

    public int Placeables { get; set; }

    public int Tags { get; set; }
  }

  /// <summary>
  /// TranslationMemories has no JsonProperty attribute, so it follows the serializer's default null
  /// handling, while every other member is written even when null or default; for example,
  /// SearchForFuzzyWhenExactMatch is still sent when false.
  /// </summary>
  public class PostSegmentAndSubsegmentSearch
  {
    public List<TranslationMemoryInfo> TranslationMemories { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public RestSubsegmentSearchSettings SubsegmentSettings { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public bool SearchForFuzzyWhenExactMatch { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public string ResponseType { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public RestSearchSettings Settings { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public FragmentContext Context { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public Core.Bcm.BcmModel.Fragment Content { get; set; }
  }

  /// <summary>
  /// Required.Always makes Json.NET throw during deserialization if either key is missing or null,
  /// so a memory entry without an id or penalty is rejected rather than defaulting to zero.
  /// </summary>
  public class TranslationMemoryInfo
  {
    [JsonProperty(Required = Required.Always)]
    public Guid TranslationMemoryId { get; set; }

    [JsonProperty(Required = Required.Always)]
    public int Penalty { get; set; }
  }
}
