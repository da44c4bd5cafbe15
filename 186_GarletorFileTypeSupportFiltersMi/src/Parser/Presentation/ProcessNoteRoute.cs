/*
 * Runs after each slide is parsed and hands the slide's notes relationship to NotesParser.
 * CanHandle consults the settings and the shared PresentationContext's current slide, so it
 * depends on CurrentSlide already pointing at the slide being post-processed. Handle then reads
 * that slide's relationships file and picks out the notes relationship.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class ProcessNoteRoute : IRoute<PostProcessSlide>
    {
        private readonly PowerPointParserContext _pptxParserContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly NotesParser _notesParser;
        private readonly PresentationContext _presentationContext;

        public ProcessNoteRoute(PowerPointParserContext pptxParserContext,
                                RelationshipsFileProcessor relationshipsFileProcessor,
                                NotesParser notesParser,
                                PresentationContext presentationContext)
        {
            _pptxParserContext = pptxParserContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _notesParser = notesParser;
            _presentationContext = presentationContext;
        }

        public bool CanHandle(PostProcessSlide postProcessSlide)
        {
            // Either condition alone stops notes from being parsed: notes processing turned off in
            // settings, or a hidden current slide, even when that slide has a notes part.
            if (!_pptxParserContext.Settings.CommonSettings.ProcessNotes || _presentationContext.CurrentSlide.IsHidden)
            {
                // notes are not processed or slide is hidden
                return false;
            }
            return true;
        }

        public void Handle(PostProcessSlide postProcessSlide)
        {
            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(postProcessSlide.Reference.SlidePath);
            // The selected relationship goes to NotesParser unchecked, so a slide without a notes
            // relationship is handled by whatever GetRelationship returns and how Process treats
            // it.
            Relationship notesRelationship = relationships.GetRelationship(NotesConstants.NotesRelationshipTypes.ToArray());
            _notesParser.Process(postProcessSlide.Reference, notesRelationship);
        }
    }
}
