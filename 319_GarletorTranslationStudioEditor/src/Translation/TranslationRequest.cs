/*
 * Bundles what one translation lookup needs: the document, one segment pair, the neighbouring
 * pairs for context, and a flag that turns machine translation off. The constructor stores these
 * once. Languages, settings, termbase, tags, tokenizers and file properties are not copied but
 * read from the document on every access, so they follow its current state. Cancellation is also
 * worked out live from whether the document is closed or closing.
 */
using System.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api.Editor;
using ITranslationRequest = Garletor.ProjectApi.Translation.Api.ITranslationRequest;

namespace Garletor.TranslationStudio.Editor.Translation
{
    internal class TranslationRequest : ITranslationRequest
    {
        public TranslationRequest(ITranslatableDocument document, ISegmentPair segments,
            ISegmentPair[] contextSegments, bool disableMachineTranslation)
        {
            TranslatableDocument = document;
            DocumentSegments = segments;
            ContextDocumentSegments = contextSegments;
            DisableMachineTranslation = disableMachineTranslation;
            // Nothing in this class changes it afterwards, so it stays false for every request
            // built here.
            RepairFirstFuzzyMatchOnly = false;
        }

        public ITranslatableDocument TranslatableDocument { get; private set; }

        public ISegmentPair DocumentSegments { get; private set; }
        public ISegmentPair[] ContextDocumentSegments { get; private set; }
        public bool DisableMachineTranslation { get; private set; }
        public bool RepairFirstFuzzyMatchOnly { get; private set; }

        /// <summary>
        /// Both cultures come from the document descriptor, so a null document or descriptor throws
        /// here instead of giving null.
        /// </summary>
        public CultureInfo SourceCultureInfo => TranslatableDocument.Descriptor.SourceLanguage.CultureInfo;

        public CultureInfo TargetCultureInfo => TranslatableDocument.Descriptor.TargetLanguage.CultureInfo;

        public ITermbaseProvider TermbaseProvider => TranslatableDocument.TermbaseProvider;

        public ISettingsBundle SettingsBundle
        {
            get { return TranslatableDocument.Descriptor.Settings; }
        }

        public IDocumentItemFactory ItemFactory
        {
            // Unlike most neighbouring properties, this one and DocumentProperties give null when
            // the document or its native bilingual document is missing.
            get { return TranslatableDocument?.NativeBilingualDocument?.ItemFactory; }
        }

        public IDocumentProperties DocumentProperties
        {
            get { return TranslatableDocument?.NativeBilingualDocument?.DocumentProperties; }
        }

        public IFileProperties[] FileProperties { get { return TranslatableDocument.FileProperties; } }

        public IQuickTags QuickTags
        {
            get { return TranslatableDocument.QuickTags; }
        }

        public bool TranslationCancelled
        {
            // This is true from the moment the document starts closing, not only once it has
            // closed, so a lookup on a closing document already reads as cancelled.
            get { return ((IDocument)TranslatableDocument).IsClosed || ((IDocument)TranslatableDocument).IsClosing; }
        }

        public Core.LanguageProcessing.Tokenization.Tokenizer SourceTokenizer
        {
            get { return TranslatableDocument.SourceLanguageTokenizer; }
        }

        public Core.LanguageProcessing.Tokenization.Tokenizer TargetTokenizer
        {
            get { return TranslatableDocument.TargetLanguageTokenizer; }
        }
    }
}
