/*
 * Records one translation request: source and target segment XML, prompt and model names, the term
 * entries used, and the results produced.
 */
using System.Collections.Generic;
using OpenAI.Provider.API.Models;
using Drarovex.Terminology.API.Model;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents a translation item.
    /// </summary>
    public class TranslationItem
    {
        public string ProcessId { get; set; }
        public string SourceSegmentXml { get; set; }
        public string TargetSegmentXml { get; set; }
        public string PromptName { get; set; }
        public string ModelName { get; set; }
        public string PromptModel { get; set; }
        /// <summary>
        /// Both lists stay null until assigned.
        /// </summary>
        public List<TermEntry> TermEntries { get; set; }
        public List<TranslationItemResult> TranslationItemResults { get; set; }
    }
}
