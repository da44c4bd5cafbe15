/*
 * Reads the notes part of one slide, given the slide and its notes relationship. It first switches
 * the current theme to the notes master's theme. It then tells the SlideContentLocator that
 * reading is now in that slide's notes, dispatches the notes part through the notes configuration,
 * and reports progress. The notes master must already be loaded in NotesMasterContext for its
 * theme to apply.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
    /// <summary>
    /// Reads the notes of a slide, in the notes master's theme.
    /// </summary>
    internal class NotesParser
    {
        private readonly NotesMasterContext _notesMasterContext;
        private readonly ThemeContext _themeContext;
        private readonly NotesDispatcherConfiguration _dispatcherConfiguration;
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly SlideContentLocator _slideContentLocator;

        public NotesParser(NotesMasterContext notesMasterContext, ThemeContext themeContext, NotesDispatcherConfiguration dispatcherConfiguration,
            IFileService fileService, DispatchingParserService dispatchingParserService, ProgressTracker progressTracker,
            SlideContentLocator slideContentLocator)
        {
            _notesMasterContext = notesMasterContext;
            _themeContext = themeContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _slideContentLocator = slideContentLocator;
        }

        public void Process(SlideReference slideReference, Relationship notesRelationship)
        {
            // No relationship, no target path, or a target the file service can't find ends the
            // call here, before any context is changed.
            if (notesRelationship?.FullTargetPath == null || !_fileService.FileExists(notesRelationship.FullTargetPath))
            {
                return;
            }

            var notesMaster = _notesMasterContext.CurrentNotesMaster;
            // Without a notes master the theme is not switched, so whichever theme was current
            // before stays in force for the notes.
            if (notesMaster != null)
            {
                _themeContext.SetCurrentTheme(notesMaster.ThemeId);
            }

            var notesFilePath = notesRelationship.FullTargetPath;
            // The slide id is passed along with the relationship, so the locator knows which slide
            // these notes belong to.
            _slideContentLocator.SetLocationInNotes(slideReference.SlideId, notesRelationship);
            // The dispatcher opens the notes part itself through this factory, with the notes
            // routes in the configuration.
            _dispatchingParserService.Process(() => _fileService.Open(notesFilePath), _dispatcherConfiguration);
            // Progress is reported after the notes part has been read.
            _progressTracker.ReportProgressForCurrentFile(notesFilePath);
        }
    }
}
