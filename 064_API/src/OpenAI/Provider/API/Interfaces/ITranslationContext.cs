/*
 * Holds what a translation call needs besides the request body: the language pair, prompt
 * settings, comment and translation switches, source and target XML, and ids tying the result to
 * its segment, paragraph unit and process.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Drarovex.Terminology.API.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OpenAI.Provider.API.Interfaces
{
    public interface ITranslationContext
    {
        /// <summary>
        /// These flags record whether the segment has XML or locked tags.
        /// </summary>
        bool HasXmlTags { get; set; }
        bool HasLockedTags { get; set; }
        string SourceLanguage { get; set; }
        string TargetLanguage { get; set; }
        string PromptText { get; set; }
        string PromptName { get; set; }
        string SystemInstructions { get; set; }
        string PromptModel { get; set; }
        bool IncludeComment { get; set; }
        string CommentPrompt { get; set; }
        bool IncludeTranslation { get; set; }
        string SourceXml { get; set; }
        string TargetXml { get; set; }
        string SegmentId { get; set; }
        string ParagraphUnitId { get; set; }
        string ProcessId { get; set; }
        /// <summary>
        /// The term entries and the three segment objects below are marked JsonIgnore, so only the
        /// strings and flags above reach JSON.
        /// </summary>
        [JsonIgnore]
        List<TermEntry> TermEntries { get; set; }
        [JsonIgnore]
        ISegmentPair SegmentPair { get; set; }
        [JsonIgnore]
        Segment SourceSegment { get; set; }
        [JsonIgnore]
        Segment TargetSegment { get; set; }
    }
}
