/*
 * Request and response shapes exchanged with the TM service as JSON through Json.NET, with no
 * logic of their own. The field-update and update-settings requests mark every member to be
 * written even when null or default, so the receiver sees explicit nulls, falses and zeros rather
 * than missing keys, and their enum options travel as names. The BCM update requests share a
 * document-plus-mask base, and the hash variant adds RestUpdateSettings. Also here are the client
 * authentication holder, the translation memory record with its export and import status types,
 * and the listing query, whose initializers supply defaults for members a caller leaves unset.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.TmService.Sdk.Model.Search;

namespace Garletor.TmService.Sdk.Model
{
  /// <summary>
  /// used for passing the index and position in the segment
  /// </summary>
  public class RestSegmentPosition
  {
    public int Index { get; set; }
    public int Position { get; set; }
  }

  public class RestTranslationUnitIdentifer
  {
    // this is used for when we are updating existing translations units
    // with fields so we pass in the translation unit id and translation unit guid
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public int Id { get; set; }

    /// <summary>
    /// Like Id above, this is written even when it holds its type's default value, so each
    /// serialized identifier carries both keys.
    /// </summary>
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public Guid Guid { get; set; }
  }

  /// <summary>
  /// Pairs a field-value array with the identifiers of the units it targets; Overwrite is written
  /// even when false, and a null array is written as null rather than dropped.
  /// </summary>
  public class RestTuApplyFields
  {
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public bool Overwrite { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public RestFieldValue[] FieldValues { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public RestTranslationUnitIdentifer[] TuIDs { get; set; }
  }

  /// <summary>
  /// Every option is nullable and marked to include nulls, so an option the caller leaves unset is
  /// sent as an explicit JSON null instead of being omitted; enum options are written as their
  /// names through StringEnumConverter.
  /// </summary>
  public class RestUpdateSettings
  {
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public bool? AcronymsAutoSubstitution { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public bool? CheckMatchingSublanguages { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    [JsonConverter(typeof(StringEnumConverter))]
    public RestImportTUProcessingMode? TuProcessingMode { get; set; }

    /// <summary>
    /// ItemConverterType applies StringEnumConverter to each element, so two confirmation levels
    /// are written as two name strings rather than two numbers.
    /// </summary>
    [JsonProperty(ItemConverterType = typeof(StringEnumConverter), ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public RestConfirmationLevel[] ConfirmationLevels { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    [JsonConverter(typeof(StringEnumConverter))]
    public RestTUUpdateMode? ExistingTUsUpdateMode { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    [JsonConverter(typeof(StringEnumConverter))]
    public RestFieldUpdateMode? ExistingFieldsUpdateMode { get; set; }

    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    [JsonConverter(typeof(StringEnumConverter))]
    public RestNewFieldsOption? NewFieldsBehaviour { get; set; }

    /// <summary>
    /// A List here where RestTuApplyFields uses an array; both serialize as a JSON array.
    /// </summary>
    [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Error, DefaultValueHandling = DefaultValueHandling.Include, NullValueHandling = NullValueHandling.Include)]
    public List<RestFieldValue> FieldValues { get; set; }
  }

  public class RestUpdateBcmTranslationUnitUsingId
  {
    public Core.Bcm.BcmModel.Document Document { get; set; }

    public bool[] Mask { get; set; }
  }

  /// <summary>
  /// Inherits Document and Mask from the id-based request and adds Settings; none of these carry
  /// JsonProperty attributes, so they follow the serializer's own null and default handling.
  /// </summary>
  public class RestUpdateBcmTranslationUnitUsingHash : RestUpdateBcmTranslationUnitUsingId
  {
    public RestUpdateSettings Settings { get; set; }
  }

  /// <summary>
  /// Groups credentials, a token with an integer expiration, the service location, the login type
  /// and a DelegatingHandler, a System.Net.Http type that can sit in an HttpClient message
  /// pipeline.
  /// </summary>
  public class TmServiceRestClientAuthInfo
  {
    public string Username { get; set; }
    public string Password { get; set; }
    public ServiceLocation Location { get; set; }
    public string AuthToken { get; set; }
    public int ExpirationTime { get; set; }

    public System.Net.Http.DelegatingHandler Handler { get; set; }

    public LoginType LoginType { get; set; }
  }

  public class TranslationMemory
  {
    public Guid TranslationMemoryId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public Guid ContainerId { get; set; }
    public RestContainer Container { get; set; }
    public List<RestLanguageDirection> LanguageDirections { get; set; }
    public Guid FieldTemplateId { get; set; }
    public Guid LanguageResourceTemplateId { get; set; }
    public string Recognizers { get; set; }
    public string FuzzyIndexes { get; set; }
    public string Copyright { get; set; }
    public DateTime CreatedOn { get; set; }
    public string OwnerId { get; set; }
    public string Location { get; set; }
    public string TokenizerFlags { get; set; }
    public string WordCountFlags { get; set; }
    public bool ShouldRecomputeStatistics { get; set; }
    public DateTime? LastRecomputeDate { get; set; }
    public int? LastRecomputeSize { get; set; }
    public RestFuzzyIndexTuningSettings FuzzyIndexTuningSettings { get; set; }

    /// <summary>
    /// Metadata is read and written through RestMetadataItemConverter rather than the default list
    /// handling, so any change to its JSON shape belongs in that converter.
    /// </summary>
    [JsonConverter(typeof(RestMetadataItemConverter))]
    public List<RestMetadataItem> Metadata { get; set; }
    public bool UsesLegacyHashes { get; set; }
    public bool UsesIdContextMatching { get; set; }
    public RestTextContextMatchType TextContextMatchType { get; set; }
  }

  public class TranslationMemoryExport
  {
    public Guid Id { get; set; }
    public Guid TranslationMemoryId { get; set; }
    public string Status { get; set; }
  }

  /// <summary>
  /// Takes its other members from BaseImport and adds only a status string.
  /// </summary>
  public class TranslationMemoryImport : BaseImport
  {
    public string Status { get; set; }
  }

  /// <summary>
  /// A new query with only Location set still carries IncludeSubLocations true, Top 25 and Skip 0
  /// from the initializers, while IncludeProjectTms starts false.
  /// </summary>
  public class TranslationMemoryQuery
  {
    public string Location { get; set; }
    public bool IncludeSubLocations { get; set; } = true;
    public bool IncludeProjectTms { get; set; }
    public int Top { get; set; } = 25;
    public int Skip { get; set; }
    public string OwnerId { get; set; }
    public string[] SourceLanguageCodes { get; set; }
    public string[] TargetLanguageCodes { get; set; }
  }

  public class TuContext
  {
    public long LeftSource { get; set; }
    public long LeftTarget { get; set; }
  }
}
