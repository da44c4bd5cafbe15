/*
 * Reads the one notes master that the presentation names. It parses the master's theme, sets the
 * SlideContentLocator to the notes master together with that theme's id, dispatches the master's
 * part through the notes master configuration, and reports progress. The relationship comes from
 * PresentationContext, so the presentation part must be read first.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    /// <summary>
    /// Reads the notes master of the presentation, when it has one, with its theme.
    /// </summary>
    internal class NotesMasterParser
    {
        private readonly PresentationContext _presentationContext;
        private readonly NotesMasterDispatcherConfiguration _dispatcherConfiguration;
        private readonly IFileService _fileService;
        private readonly MasterThemeParser _masterThemeParser;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly ProgressTracker _progressTracker;
        private readonly SlideContentLocator _slideContentLocator;

        public NotesMasterParser(PresentationContext presentationContext, NotesMasterDispatcherConfiguration dispatcherConfiguration,
            IFileService fileService, MasterThemeParser masterThemeParser, DispatchingParserService dispatchingParserService,
            ProgressTracker progressTracker, SlideContentLocator slideContentLocator)
        {
            _presentationContext = presentationContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _fileService = fileService;
            _masterThemeParser = masterThemeParser;
            _dispatchingParserService = dispatchingParserService;
            _progressTracker = progressTracker;
            _slideContentLocator = slideContentLocator;
        }

        public void Process()
        {
            var notesMasterRelationship = _presentationContext.NotesMasterRelationship;
            // Without a notes master relationship or a target path, nothing is parsed, located or
            // reported.
            if (notesMasterRelationship?.FullTargetPath == null)
            {
                return;
            }

            var notesMasterFilePath = notesMasterRelationship.FullTargetPath;
            // The theme id is only the file name of the path that ParseThemeForMaster returns, so
            // a path ending in theme2.xml gives the id theme2.xml.
            var themeId = Path.GetFileName(_masterThemeParser.ParseThemeForMaster(notesMasterFilePath));
            // The location and theme id are set before dispatching, so the routes that read the
            // master's part see them.
            _slideContentLocator.SetLocationInNotesMaster(notesMasterRelationship, themeId);
            // The dispatcher opens the part through this factory; the captured path is the one
            // checked above.
            _dispatchingParserService.Process(() => _fileService.Open(notesMasterFilePath), _dispatcherConfiguration);
            // Progress is reported after the master's part has been read.
            _progressTracker.ReportProgressForCurrentFile(notesMasterFilePath);
        }
    }
}
