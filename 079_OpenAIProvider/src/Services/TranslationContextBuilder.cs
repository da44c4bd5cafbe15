/*
 * Assembles a translation context from the fragment's language codes, the source and target XML,
 * the source's tag flags, the prompt's texts and comment settings, the connection's model and the
 * term entries. It returns null when the prompt or the connection is missing.
 */
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Model;
using MideLix.BcmLite;
using LiteFragment = MideLix.BcmLite.DocumentFragment;
using System;
using System.Collections.Generic;
using Drarovex.Terminology.API.Model;

namespace OpenAI.Provider.Services
{
    public class TranslationContextBuilder
    {
        public ITranslationContext Build(LiteFragment fragment,
            SegmentExtractionResult src, SegmentExtractionResult tgt,
            ModelPrompt prompt, ModelConnection conn,
            List<TermEntry> terms, bool includeTranslation)
        {
            // The fragment and the two extraction results are not checked, so only a null prompt
            // or connection gives a null result.
            if (prompt == null || conn == null)
            {
                return null;
            }

            return new TranslationContext
            {
                ProcessId = Guid.NewGuid().ToString(),
                SourceLanguage = fragment.SourceLanguageCode,
                TargetLanguage = fragment.TargetLanguageCode,
                SourceXml = src.Xml,
                TargetXml = tgt.Xml,
                IncludeTranslation = includeTranslation,
                HasXmlTags = src.HasXmlTags,
                HasLockedTags = src.HasLockedTags,
                SystemInstructions = prompt.SystemText,
                PromptText = prompt.Text,
                PromptName = prompt.Name,
                PromptModel = conn.Model,
                IncludeComment = prompt.IncludeComment,
                CommentPrompt = prompt.CommentPrompt,
                TermEntries = terms
            };
        }
    }
}
