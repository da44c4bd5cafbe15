/*
 * Caches translation results in memory, per document and language pair, for reuse while a document
 * stays open. Each DocumentCache is keyed by the Id of the active document's first file plus the
 * source and target language codes. Its items are keyed by source segment XML, prompt name and
 * prompt model. AddTranslation also matches on the target XML, but HasTranslation does not, so a
 * lookup returns the earliest stored item for that source, prompt and model. Nothing is written to
 * disk, and the cache lasts as long as the instance holding it.
 */
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.Model;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OpenAI.Provider.Services
{
    public class TranslationCacheManager
    {
        /// <summary>
        /// Holds at most one DocumentCache per combination of document Id, source language and
        /// target language, because GetDocumentCache adds a new one only when no match exists.
        /// </summary>
        private readonly List<DocumentCache> _cacheDocuments;
        private readonly EditorController _editorController;
        /// <summary>
        /// Lazy builds the shared instance on the first read of Instance. The constructor is
        /// public, so any separately created instance keeps its own cache list.
        /// </summary>
        private static readonly Lazy<TranslationCacheManager> _instance =
            new Lazy<TranslationCacheManager>(() => new TranslationCacheManager());

        public TranslationCacheManager()
        {
            _cacheDocuments = new List<DocumentCache>();
            // The editor controller is fetched once here and reused, so every later document Id
            // comes from that controller's active document.
            _editorController = Garletor.Desktop.IntegrationApi.ApplicationHost<TelvoDexApplication>.Application
                .GetController<EditorController>();
        }

        public static TranslationCacheManager Instance => _instance.Value;

        /// <summary>
        /// Clears only the first cache whose document Id matches, whatever its languages. A cache
        /// for another language pair of the same document keeps its items.
        /// </summary>
        public void ClearCurrentDocumentCache()
        {
            var documentId = GetCurrentDocumentId();
            var cache = _cacheDocuments.FirstOrDefault(cd => cd.DocumentId == documentId);
            if (cache != null)
            {
                cache.TranslationItems.Clear();
            }
        }

        public void AddTranslation(ITranslationContext context,
            List<TranslationItemResult> translationItemResults)
        {
            var documentId = GetCurrentDocumentId();
            // With no active document or no file, nothing is stored.
            if (documentId == null)
                return;

            var cache = GetDocumentCache(documentId,
                context.SourceLanguage, context.TargetLanguage);

            // Because the target XML is part of the match, the same source with a different target
            // adds a second item rather than replacing the first.
            var item = cache.TranslationItems.FirstOrDefault(ti =>
                ti.SourceSegmentXml == context.SourceXml &&
                ti.TargetSegmentXml == context.TargetXml &&
                ti.PromptName == context.PromptName &&
                ti.PromptModel == context.PromptModel);

            if (item == null)
            {
                item = new TranslationItem
                {
                    PromptName = context.PromptName,
                    PromptModel = context.PromptModel
                };
                cache.TranslationItems.Add(item);
            }

            // These assignments refresh a reused item and fill in a new one. On reuse, the term
            // entries and results are replaced, not merged.
            item.SourceSegmentXml = context.SourceXml;
            item.TargetSegmentXml = context.TargetXml;
            item.TermEntries = context.TermEntries;
            item.TranslationItemResults = translationItemResults;
        }

        public bool HasTranslation(ITranslationContext context,
            out List<TranslationItemResult> segments)
        {
            // A miss leaves segments as an empty list rather than null.
            segments = new List<TranslationItemResult>();
            var documentId = GetCurrentDocumentId();

            if (documentId == null)
                return false;

            // GetDocumentCache creates a cache when none matches, so even a failed lookup adds an
            // empty cache for this document and language pair.
            var cache = GetDocumentCache(documentId,
                context.SourceLanguage, context.TargetLanguage);

            if (cache == null)
                return false;

            // The target XML is not compared here, so a stored translation is found whatever the
            // current target text is.
            var item = cache.TranslationItems.FirstOrDefault(ti =>
                ti.SourceSegmentXml == context.SourceXml &&
                ti.PromptName == context.PromptName &&
                ti.PromptModel == context.PromptModel);

            if (item == null)
                return false;

            segments = item.TranslationItemResults;
            return true;
        }

        /// <summary>
        /// Finds the cache for this document and language pair, or creates and registers an empty
        /// one.
        /// </summary>
        private DocumentCache GetDocumentCache(string id, string sourceLanguageCode,
            string targetLanguageCode)
        {
            var result = _cacheDocuments.FirstOrDefault(cd =>
                cd.DocumentId == id &&
                cd.SourceLanguageId == sourceLanguageCode &&
                cd.TargetLanguageId == targetLanguageCode);

            if (result == null)
            {
                result = new DocumentCache
                {
                    DocumentId = id,
                    SourceLanguageId = sourceLanguageCode,
                    TargetLanguageId = targetLanguageCode,
                    TranslationItems = new List<TranslationItem>()
                };
                _cacheDocuments.Add(result);
            }

            return result;
        }

        /// <summary>
        /// Uses the Id of the active document's first file as the document key, so documents whose
        /// first file is the same share one cache.
        /// </summary>
        private string GetCurrentDocumentId()
        {
            // Until the program's window has made the editor's controller there is no document, and nothing is cached.
            var document = _editorController?.ActiveDocument;

            if (document != null)
            {
                var projectFile = document.Files.FirstOrDefault();

                if (projectFile != null)
                {
                    return projectFile.Id.ToString();
                }
            }

            return null;
        }
    }
}
