/*
 * Holds parser state for one presentation: its file path, source language, settings, and slide
 * references keyed by slide relation id. Store replaces any earlier reference with the same
 * relation id. The lookup returns null when nothing was stored for an id.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context
{
    internal class PowerPointParserContext : ISourceLanguageProvider
    {
        private readonly Dictionary<string, SlideReference> _slideReferences;

        public PowerPointParserContext()
        {
            _slideReferences = new Dictionary<string, SlideReference>();

            Settings = new PowerPointSettings();
        }

        public string PresentationFilePath { get; set; }

        public Language SourceLanguage { get; set; }

        public virtual PowerPointSettings Settings { get; private set; }

        public void Store(SlideReference slideReference)
        {
            // Indexer assignment overwrites a duplicate key instead of throwing, so the last
            // stored reference wins. A null relation id throws ArgumentNullException.
            _slideReferences[slideReference.SlideRelationId] = slideReference;
        }

        public SlideReference GetSlideReferenceByRelationId(string slideRelationId)
        {
            // The TryGetValue result is ignored. On a miss the out value is left at its default,
            // so callers receive null.
            _slideReferences.TryGetValue(slideRelationId, out var slideReference);

            return slideReference;
        }
    }
}
