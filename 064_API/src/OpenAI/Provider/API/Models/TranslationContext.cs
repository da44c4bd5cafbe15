using System;
using System.Collections.Generic;
using Drarovex.Terminology.API.Model;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using OpenAI.Provider.API.Interfaces;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// The state of one segment's translation request. A clone is a shallow copy: it shares the term
    /// entries and segment objects, so formatting the prompts of one leaves the other's as they were.
    /// </summary>
    public class TranslationContext : ITranslationContext, ICloneable
    {
        public bool HasXmlTags { get; set; }
        public bool HasLockedTags { get; set; }
        public string SourceLanguage { get; set; }
        public string TargetLanguage { get; set; }
        public string PromptText { get; set; }
        public string PromptName { get; set; }
        public string SystemInstructions { get; set; }
        public string PromptModel { get; set; }
        public bool IncludeComment { get; set; }
        public string CommentPrompt { get; set; }
        public bool IncludeTranslation { get; set; }
        public string SourceXml { get; set; }
        public string TargetXml { get; set; }
        public string SegmentId { get; set; }
        public string ParagraphUnitId { get; set; }
        public string ProcessId { get; set; }
        public List<TermEntry> TermEntries { get; set; }
        public ISegmentPair SegmentPair { get; set; }
        public Segment SourceSegment { get; set; }
        public Segment TargetSegment { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
