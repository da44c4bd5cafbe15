/*
 * Handles content read from a slide's notes part. Illustrations go into the note that NotesContext
 * currently holds. Placeholder data and default text styles are only read, always from the notes
 * master, and anything offered for storing is dropped. The constructor prepares that note, so
 * creating this state, as SlideContentLocator.SetLocationInNotes does, is what starts a new note.
 * Every later call reads CurrentNote and relies on that preparation having happened.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
    /// <summary>
    /// Content read from the notes of a slide: it goes to the current note, and its placeholders
    /// take what the notes master gives.
    /// </summary>
    internal class InNotes : ISlideContentLocationState
    {
        private readonly NotesContext _notesContext;
        private readonly NotesMasterContext _notesMasterContext;

        public InNotes(ISourceLanguageProvider sourceLanguageProvider, NotesContext notesContext, NotesMasterContext notesMasterContext,
            string slideId, Relationship relationship)
        {
            _notesContext = notesContext;
            _notesMasterContext = notesMasterContext;
            // Right-to-left reading is chosen from the source language, not from the notes part
            // itself.
            var bidi = LanguageCulture.IsBidiLanguage(sourceLanguageProvider.SourceLanguage);
            _notesContext.PrepareNote(slideId, bidi, relationship);
        }

        /// <summary>
        /// Notes keep no placeholders of their own; GetPlaceholderShapeData asks the notes master
        /// instead.
        /// </summary>
        public void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData)
        {
        }

        public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
        {
            return _notesMasterContext.GetPlaceholderShapeData(type, index);
        }

        public void SetDefaultTextStyles(TextListStyles textListStyles)
        {
        }

        public TextListStyles GetDefaultTextStyles()
        {
            // The notes master's notes text styles are used when set; its default text styles are
            // the fallback when they are null.
            return _notesMasterContext.NotesTextStyles ?? _notesMasterContext.DefaultTextStyles;
        }

        public KeyValuePair<string, string> GetFileLocationMetadata()
        {
            return new KeyValuePair<string, string>("NotesRelativePath", GetCurrentSlideContentRelativeFilePath());
        }

        public void StoreInSlideContent(PowerPointIllustration illustration)
        {
            _notesContext.CurrentNote.Content.StoreIllustration(illustration);
        }

        public string GetCurrentSlideContentRelativeFilePath()
        {
            return _notesContext.CurrentNote.Relationship.Target;
        }

        public string GetCurrentSlideContentFilePath()
        {
            return _notesContext.CurrentNote.Relationship.FullTargetPath;
        }

        public string GetCurrentSlideContentId()
        {
            // The id is the relationship target, the same string that
            // GetCurrentSlideContentRelativeFilePath returns.
            return _notesContext.CurrentNote.Relationship.Target;
        }
    }
}
