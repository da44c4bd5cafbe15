using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioBFF.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Every count here is nullable, and a null count is left out of the JSON. A missing count
    /// therefore reads back as null, not zero. The JSON keys are PascalCase, unlike most other
    /// models in this namespace, so a renamed key must keep that casing when written.
    /// </summary>
    public class FileAnalytics
    {
        /// <summary>
        /// Total amount of source files
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SourceFileCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SourceFileCount { get; set; }
        
        /// <summary>
        /// Amount of translatable source files
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TranslatableFileCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TranslatableFileCount { get; set; }
        
        /// <summary>
        /// Amount of reference source files
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ReferenceFileCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ReferenceFileCount { get; set; }
        
        /// <summary>
        /// Amount of localizable source files
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LocalizableFileCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LocalizableFileCount { get; set; }
        
        /// <summary>
        /// Amount of other source files
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UnknownFileCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? UnknownFileCount { get; set; }
    }
    
    public class FileTypeDefinition
    {
        /// <summary>
        /// The unique Id of the File Type Definition.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>
        /// The name of the File Type Definition.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
    
    /// <summary>
    /// Required.Always makes deserialization throw when "fileId" is absent or null. That makes this
    /// model unfit for a response where processing has not finished and the Id is not yet
    /// available.
    /// </summary>
    public class FileUploadResponseModel
    {
        /// <summary>
        /// The Id of the uploaded file. In case of adding another version to an existing file, this will be the Id of the file (not the version).     This Id will be set for the resources targetFileId, referenceFileIds and/or primaryFileId.     Not available if the file's processing has not been finished yet.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileId", Required = Newtonsoft.Json.Required.Always)]
        public string FileId { get; set; }
    }
    
    /// <summary>
    /// Type is a non-nullable enum, so NullValueHandling.Ignore never drops it. An absent "type"
    /// reads as the enum's default member, and serializing always writes a name.
    /// </summary>
    public class FileVersion
    {
        /// <summary>
        /// The unique Id of the file version.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>
        /// The type of the file version.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FileVersionType Type { get; set; }
        
        /// <summary>
        /// The unique Id of the file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FileId { get; set; }
    }
    
    /// <summary>
    /// Each name in Fields is meant to match a placeholder inside Value, such as "{count}". Nothing
    /// in this class checks that the two agree.
    /// </summary>
    public class FilterExpression
    {
        /// <summary>
        /// The filter expression that is to be evaluated as true or false for a segment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; set; }
        
        /// <summary>
        /// A collection of the field replacements embedded inside the filter expression
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fields", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<FilterExpressionField> Fields { get; set; }
    }
    
    /// <summary>
    /// This is a struct, so copies held in Fields are independent. Changing an element taken from
    /// the collection does not change the stored one; replace the element instead.
    /// </summary>
    public struct FilterExpressionField
    {
        /// <summary>
        /// The name of the field that must match the name of a field embedded inside a Filter Expression.  For example, you might have a filter expression "&amp;lt;1 {count}" whereby the field name here would be &amp;quot;count&amp;quot;.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        /// <summary>
        /// The type of value that is passed as part of this field. Allowed values are     int, double, bool, string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FieldValueType Type { get; set; }
    }
    
    /// <summary>
    /// Both bounds are plain ints, so an absent value reads as 0 and is always written out.
    /// NullValueHandling.Ignore has no effect on them. Nothing here enforces that the minimum is at
    /// most the maximum.
    /// </summary>
    public class FuzzyMatchCategory
    {
        /// <summary>
        /// The minimum match percentage for a category.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("minimumMatchValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int MinimumMatchValue { get; set; }
        
        /// <summary>
        /// The maximum match percentage for a category.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumMatchValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int MaximumMatchValue { get; set; }
    }
    
    /// <summary>
    /// The flag is a non-nullable bool, so it always serializes. Leaving it unset sends false
    /// rather than omitting it.
    /// </summary>
    public class GeneralSettings
    {
        /// <summary>
        /// Determines whether or not source editing system permissions are permitted. If system-level permissions override these values then these will be ignored.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isSourceEditingAllowed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsSourceEditingAllowed { get; set; }
    }
    
    public class HardFilter
    {
        /// <summary>
        /// The name of the hard filter
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        /// <summary>
        /// The expression that defines the hard filter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("filterExpression", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FilterExpression Expression { get; set; }
    }
    
    /// <summary>
    /// NewId stays null for an item that has not been migrated. With NullValueHandling.Ignore,
    /// "newId" is then dropped on write, and callers must treat an absent key the same as null.
    /// </summary>
    public class IdAssociation
    {
        /// <summary>
        /// The old id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("oldId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OldId { get; set; }
        
        /// <summary>
        /// The New Id that the DTP project has been migrated to.  If the new Id is null that means the file or project have not been migrated.  See IdAssociationStatus for more information.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("newId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NewId { get; set; }
    }
    
    /// <summary>
    /// This model pairs old and new Ids for one project and its files. Either part may be absent,
    /// because neither is required.
    /// </summary>
    public class IdMapping
    {
        /// <summary>
        /// Null when the response carries no project mapping. Check for null before reading OldId
        /// or NewId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("projectIdMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public IdAssociation ProjectIdMapping { get; set; }
        
        /// <summary>
        /// Null, not empty, when the response has no file mappings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileIdMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<IdAssociation> FileIdMapping { get; set; }
    }
    
    /// <summary>
    /// All flags and severities here are value types, so each is always written. A partial settings
    /// object still sends false, 0 or the default severity for every field the caller did not set.
    /// </summary>
    public class InconsistenciesSettings
    {
        /// <summary>
        /// If true, check for repeated words.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkRepeatedWords", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckRepeatedWords { get; set; }
        
        /// <summary>
        /// The severity of repeated words in the target.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkRepeatedWordSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity CheckRepeatedWordSeverity { get; set; }
        
        /// <summary>
        /// If true, ignore repeated words containing numbers.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("repeatedWordsIgnoreNumbers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool RepeatedWordsIgnoreNumbers { get; set; }
        
        /// <summary>
        /// If true, compare repeated words ignoring case.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("repeatedWordsIgnoreCase", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool RepeatedWordsIgnoreCase { get; set; }
        
        /// <summary>
        /// If true check for unedited segments with a tag inside.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkUneditedSegmentsFuzzy", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckUneditedSegmentsFuzzy { get; set; }
        
        /// <summary>
        /// Severity of unedited confirmed segments.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uneditedConfirmedSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity UneditedConfirmedSeverity { get; set; }
        
        /// <summary>
        /// If true check for all unedited segments.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uneditedAllSegmentsFuzzy", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool UneditedAllSegmentsFuzzy { get; set; }
        
        /// <summary>
        /// If this property is true, then unedited confirmed segments will not receive a unique QA id, and if UneditedAllSegmentsFuzzy is also true then unedited not confirmed segments will not receive a unique Id.  QA id is used to track highlights - if a particular segment receives a unique Id then the tooltip for it will be visible.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uneditedSegmentsSelectedFuzzyOnly", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool UneditedSegmentsSelectedFuzzyOnly { get; set; }
        
        /// <summary>
        /// Threshold for confirmed unedited segment inconsistency, corresponding to a minimum match value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uneditedConfirmedLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public decimal UneditedConfirmedLevel { get; set; }
        
        /// <summary>
        /// If true check for inconsistencies in translations of segments based on ace-core matching.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkInconsistencies", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckInconsistencies { get; set; }
        
        /// <summary>
        /// The severity for inconsistencies in translations of segments based on ace-core matching.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkInconsistenciesSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity CheckInconsistenciesSeverity { get; set; }
        
        /// <summary>
        /// If true, compare segments ignoring case when checking for inconsistencies.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkInconsistenciesIgnoreCase", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckInconsistenciesIgnoreCase { get; set; }
        
        /// <summary>
        /// If true, compare segments ignoring formatting tags when checking for inconsistencies.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkInconsistenciesIgnoreTags", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckInconsistenciesIgnoreTags { get; set; }
    }
    
    /// <summary>
    /// Source and target are plain strings. Nothing here validates the BCP-47 format the docs
    /// require.
    /// </summary>
    public class LanguageDirection
    {
        /// <summary>
        /// A unique Id for the language direction including source and target language.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>
        /// The source language of the language direction. Language has to be specified as BCP-47 format.  For example, en-US.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sourceLanguage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }
        
        /// <summary>
        /// The target language of the language direction. Language has to be specified as BCP-47 format.  For example, en-US.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("targetLanguage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }
    }
    
    /// <summary>
    /// AbsoluteCharCountValue is an int, so leaving it unset sends 0 rather than omitting the
    /// limit.
    /// </summary>
    public class LengthVerificationSettings
    {
        /// <summary>
        /// If true, check for exceeding the specified length limitations on the target segments.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkLengthLimitation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckLengthLimitation { get; set; }
        
        /// <summary>
        /// The severity of length limitation violations.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lengthLimitationSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity LengthLimitationSeverity { get; set; }
        
        /// <summary>
        /// The absolute number of characters to use as an absolute limit.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("absoluteCharCountValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int AbsoluteCharCountValue { get; set; }
        
        /// <summary>
        /// The type of target segments to use for the percentage comparison.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("targetSegmentsVerificationType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TargetSegmentsVerificationType { get; set; }
    }
    
    /// <summary>
    /// This is the file summary used for both SourceFiles and TargetFiles of a detailed project.
    /// Role and Type separate the kinds of file.
    /// </summary>
    public class LightFile
    {
        /// <summary>
        /// The file's Id.  Don’t modify this directly.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>
        /// Id of the latest version of the file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("latestFileVersion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LatestFileVersion { get; set; }
        
        /// <summary>
        /// The file's name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        /// <summary>
        /// The role of the file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("role", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FileRole Role { get; set; }
        
        /// <summary>
        /// The file type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FileType Type { get; set; }
        
        /// <summary>
        /// The file's language.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("languageCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LanguageCode { get; set; }
        
        /// <summary>
        /// The number of words in the file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("words", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Words { get; set; }
        
        /// <summary>
        /// The file type definition for the file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileTypeDefinition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FileTypeDefinition FileTypeDefinition { get; set; }
        
        /// <summary>
        /// The file's versions.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("versions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<FileVersion> Versions { get; set; }
        
        /// <summary>
        /// The file's source file ID. This is only relevant for bilingual target files.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sourceFileId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceFileId { get; set; }
        
        /// <summary>
        /// Null when the file has no current task in the response.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("currentTask", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CurrentTask CurrentTask { get; set; }
        
        /// <summary>
        /// Null when no analysis has been returned for the file.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("analysisStatistics", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnalysisStatistics AnalysisStatistics { get; set; }
        
        /// <summary>
        /// Null when confirmation statistics are not included.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("confirmationStatistics", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ConfirmationStatistics ConfirmationStatistics { get; set; }
        
        /// <summary>
        /// Returns the file path for DTP projects only
        /// </summary>
        [Newtonsoft.Json.JsonProperty("path", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Path { get; set; }
    }
    
    /// <summary>
    /// Every setting is a value type and is always serialized. A caller building a partial object
    /// sends 0 for MinScore and TermLength and false for the flags.
    /// </summary>
    public class LookupTermsSettings
    {
        /// <summary>
        /// If true, then terms that overlap with others will be returned. If false, then a term will be removed if its range is a subset of another term's range.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("allowOverlappingTerms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowOverlappingTerms { get; set; }
        
        /// <summary>
        /// If true, then terms whose translation not exist in the selected termbases will also be returned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("includeTermsWithoutTranslation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IncludeTermsWithoutTranslation { get; set; }
        
        /// <summary>
        /// The minimum match score for a term to be considered a match. Value from 0 (low) to 110 (high).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("minScore", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int MinScore { get; set; }
        
        /// <summary>
        /// Searches for terms of length 2 if set to true.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("recognizeTwoLetterTerms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool RecognizeTwoLetterTerms { get; set; }
        
        /// <summary>
        /// The maximum length of a term in search index. For example if set to 5, a term in search index won’t be larger than 5 terms (words).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("termLength", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int TermLength { get; set; }
    }
    
    /// <summary>
    /// Both keys are Required.Always. Deserializing JSON without them throws, and serializing with
    /// either left null throws as well; NullValueHandling.Ignore does not exempt a required
    /// property.
    /// </summary>
    public class MigrationType
    {
        [Newtonsoft.Json.JsonProperty("projectId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProjectId { get; set; }
        
        /// <summary>
        /// The C# name Type maps to the JSON key "migrationType". Rename only the property, not the
        /// key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("migrationType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Type { get; set; }
    }
    
    /// <summary>
    /// Each check flag pairs with the severity below it. Both are always sent, so a disabled check
    /// still carries a severity value.
    /// </summary>
    public class NumericSettings
    {
        /// <summary>
        /// If true, check for number inconsistencies.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkNumbers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckNumbers { get; set; }
        
        /// <summary>
        /// If true, check for time inconsistencies.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkTimes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckTimes { get; set; }
        
        /// <summary>
        /// If true, check for date inconsistencies.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkDates", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckDates { get; set; }
        
        /// <summary>
        /// If true, check for measurement inconsistencies.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkMeasurements", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool CheckMeasurements { get; set; }
        
        /// <summary>
        /// The severity level to use when reporting number inconsistencies. One of Negligible, Change, Warning, Error, SegmentLocked.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkNumbersSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity CheckNumbersSeverity { get; set; }
        
        /// <summary>
        /// The severity level to use when reporting time inconsistencies. One of Negligible, Change, Warning, Error, SegmentLocked.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkTimesSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity CheckTimesSeverity { get; set; }
        
        /// <summary>
        /// The severity level to use when reporting date inconsistencies. One of Negligible, Change, Warning, Error, SegmentLocked.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkDatesSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity CheckDatesSeverity { get; set; }
        
        /// <summary>
        /// The severity level to use when reporting measurement inconsistencies. One of Negligible, Change, Warning, Error, SegmentLocked.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("checkMeasurementsSeverity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Severity CheckMeasurementsSeverity { get; set; }
    }
    
    public class PenaltyFilter
    {
        /// <summary>
        /// The name of the penalty filter
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        /// <summary>
        /// The expression that defines the penalty filter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("filterExpression", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FilterExpression Expression { get; set; }
        
        /// <summary>
        /// The numerical penalty value to subtract from the total TQA score
        /// </summary>
        [Newtonsoft.Json.JsonProperty("penalty", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Penalty { get; set; }
    }
    
    /// <summary>
    /// The keys are PascalCase, matching the response as written. The first two are Required.Always
    /// and throw on deserialize when missing. The rest default to false when absent, so absence
    /// reads as permission denied.
    /// </summary>
    public class PermissionsResponse
    {
        /// <summary>
        /// Allow workflow management permission state
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AllowWorkflowManagement", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowWorkflowManagement { get; set; }
        
        /// <summary>
        /// Allow pricing model management permission state
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AllowPricingModelManagement", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowPricingModelManagement { get; set; }
        
        /// <summary>
        /// Allow customer management permission state
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AllowCustomerManagement", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowCustomerManagement { get; set; }
        
        /// <summary>
        /// Allow customer quoting permission state
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AllowCustomerQuoting", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowCustomerQuoting { get; set; }
        
        /// <summary>
        /// Allow project template management permission state
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AllowProjectTemplateManagement", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowProjectTemplateManagement { get; set; }
        
        /// <summary>
        /// Allow task creation permission state
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AllowTaskCreation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowTaskCreation { get; set; }
        
        /// <summary>
        /// Allow studio batch tasks permission state
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AllowStudioBatchTasks", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AllowStudioBatchTasks { get; set; }
    }
    
    /// <summary>
    /// Type is free text, with "user" and "vendor" as the documented values. Nothing here checks
    /// it.
    /// </summary>
    public class PlannedAssignee
    {
        /// <summary>
        /// Assignee type.  Possible values are user, vendor
        /// </summary>
        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Type { get; set; }
        
        /// <summary>
        /// The unique Id of User or vendor.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        /// <summary>
        /// Name of User or vendor.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
    
    /// <summary>
    /// No JsonProperty attributes are applied, so Newtonsoft uses the property names as keys ("Id",
    /// "SourceLanguage" and so on). Reading matches keys case-insensitively.
    /// </summary>
    public class ProjectLanguageDirection
    {
        public string Id { get; set; }
        
        public string SourceLanguage { get; set; }
        
        public string TargetLanguage { get; set; }
        
        /// <summary>
        /// The model nests QA settings per direction, unlike LanguageDirection, which has only the
        /// language pair.
        /// </summary>
        public QACheckerLanguageDirectionSettings QACheckerSettings { get; set; }
    }
    
    /// <summary>
    /// Every Required.Always property makes deserialization throw when its key is missing or null.
    /// Serialization throws likewise if one is left null. Only DueDateTime, the profile fields and
    /// ProjectAnalysisStatistics may be absent.
    /// </summary>
    public class ProjectModel
    {
        [Newtonsoft.Json.JsonProperty("createdBy", Required = Newtonsoft.Json.Required.Always)]
        public string CreatedBy { get; set; }
        
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Always)]
        public string Description { get; set; }
        
        /// <summary>
        /// The property is Required.Default with no NullValueHandling, so a null due date is
        /// written as an explicit null rather than omitted.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dueDateTime", Required = Newtonsoft.Json.Required.Default)]
        public string DueDateTime { get; set; }
        
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonProperty("sourceLanguage", Required = Newtonsoft.Json.Required.Always)]
        public string SourceLanguage { get; set; }
        
        /// <summary>
        /// The value is written as a member name. A status name the enum lacks throws on read.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ProjectStatus Status { get; set; }
        
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        public string Id { get; set; }
        
        /// <summary>
        /// FileAnalytics must be present as an object, even though each count inside it may be
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileAnalytics", Required = Newtonsoft.Json.Required.Always)]
        public FileAnalytics FileAnalytics { get; set; }
        
        /// <summary>
        /// The Location of the project.  This path is relative to the App URI.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Always)]
        public string Location { get; set; }
        
        /// <summary>
        /// The date the project was created in ISO 8601 (YYYY-MM-DDTHH:mm:ss) combined date and time in UTC format.  Not csv format.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("createdAtDateTime", Required = Newtonsoft.Json.Required.Always)]
        public string CreatedAtDateTime { get; set; }
        
        /// <summary>
        /// The unique Id of the Translation profile that has been applied on the project.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("translationProfileId", Required = Newtonsoft.Json.Required.Default)]
        public string TranslationProfileId { get; set; }
        
        /// <summary>
        /// The name of the translation profile that has been applied on the project.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("translationProfileName", Required = Newtonsoft.Json.Required.Default)]
        public string TranslationProfileName { get; set; }
        
        /// <summary>
        /// No NullValueHandling is set, so a null here serializes as an explicit null key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("projectAnalysisStatistics", Required = Newtonsoft.Json.Required.Default)]
        public AnalysisStatistics ProjectAnalysisStatistics { get; set; }
        
        [Newtonsoft.Json.JsonProperty("accountId", Required = Newtonsoft.Json.Required.Always)]
        public string AccountId { get; set; }
        
        /// <summary>
        /// The initializer gives new instances a non-null Customer, so serializing a freshly built
        /// model does not fail the Required.Always check. Deserialization replaces it with the sent
        /// object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("customer", Required = Newtonsoft.Json.Required.Always)]
        public Customer Customer { get; set; } = new Customer();
        
        /// <summary>
        /// A list of the project's target languages.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("targetLanguages", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.ICollection<string> TargetLanguages { get; set; } = new System.Collections.ObjectModel.Collection<string>();
    }
    
    /// <summary>
    /// This model extends ProjectModel, so all base required keys still apply. The added
    /// collections are optional and are null, not empty, when omitted.
    /// </summary>
    public class ProjectModelDetailed : ProjectModel
    {
        /// <summary>
        /// List of tasks associated with the project.  Use the /tasks endpoint to get a list of tasks with more detailed information.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("tasks", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Task> Tasks { get; set; }
        
        /// <summary>
        /// A list of termbase Ids that are associated with the project.  Deprecated:  Use termbases[] instead.
        /// </summary>
        [System.Obsolete("Please use TermbaseInfo instead")]
        [Newtonsoft.Json.JsonProperty("termbasesIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> TermbasesIds { get; set; }
        
        [Newtonsoft.Json.JsonProperty("projectSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ProjectSettings ProjectSettings { get; set; }
        
        /// <summary>
        /// List of source files.  These are bilingual at this stage.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sourceFiles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<LightFile> SourceFiles { get; set; }
        
        /// <summary>
        /// List of target files.  These are monolingual files.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("targetFiles", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<LightFile> TargetFiles { get; set; }
        
        /// <summary>
        /// List of user permissions for the project.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("accountUsers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AccountUser> AccountUsers { get; set; }
        
        /// <summary>
        /// List of termbases associated with the project.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("termbases", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TermbaseInfo> Termbases { get; set; }
        
        [Newtonsoft.Json.JsonProperty("tqaProfile", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TQAProfileModel TqaProfile { get; set; }
        
        /// <summary>
        /// Null for projects that were never migrated.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("idMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public IdMapping IdMapping { get; set; }
        
        /// <summary>
        /// No attribute is applied, so the key is "LanguageDirections" in PascalCase, unlike the
        /// camelCase keys around it. A null value is written as null, not omitted.
        /// </summary>
        public System.Collections.Generic.ICollection<ProjectLanguageDirection> LanguageDirections { get; set; }
    }
}
