/*
 * Drives parsing of an extracted PowerPoint package by calling each injected stage once, in a
 * fixed sequence. Progress tracking is set up first. Next come package-level part paths, the
 * presentation's location and its relationships. Then come document properties, the presentation
 * part, the handout, notes and slide masters, both kinds of comment authors, and finally slides.
 * The same dispatcher configuration goes only to the presentation and slide stages.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Archive
{
	internal class ArchiveParser
	{
		private readonly ArchivePartPathsIdentifierParser _archivePartPathsIdentifierParser;
		private readonly PresentationPathIdentifier _presentationPathIdentifier;
		private readonly PresentationRelationshipsIdentifier _presentationRelationshipsIdentifier;
		private readonly PptxDocumentPropertiesParser _pptxDocumentPropertiesParser;
		private readonly PresentationParser _presentationParser;
		private readonly SlideMastersParser _slideMastersParser;
		private readonly HandoutMasterParser _handoutMasterParser;
		private readonly NotesMasterParser _notesMasterParser;
		private readonly SlideParser _slideParser;
		private readonly ProgressTracker _progressTracker;
		private readonly CommentAuthorsParser _commentAuthorsParser;
		private readonly ModernCommentAuthorsParser _modernCommentAuthorsParser;

		public ArchiveParser(ArchivePartPathsIdentifierParser archivePartPathsIdentifierParser,
			PresentationPathIdentifier presentationPathIdentifier,
			PresentationRelationshipsIdentifier presentationRelationshipsIdentifier,
			PptxDocumentPropertiesParser pptxDocumentPropertiesParser,
			PresentationParser presentationParser,
			SlideMastersParser slideMastersParser,
			HandoutMasterParser handoutMasterParser,
			NotesMasterParser notesMasterParser,
			SlideParser slideParser,
			ProgressTracker progressTracker,
			CommentAuthorsParser commentAuthorsParser,
			ModernCommentAuthorsParser modernCommentAuthorsParser)
		{
			_archivePartPathsIdentifierParser = archivePartPathsIdentifierParser;
			_presentationPathIdentifier = presentationPathIdentifier;
			_presentationRelationshipsIdentifier = presentationRelationshipsIdentifier;
			_pptxDocumentPropertiesParser = pptxDocumentPropertiesParser;
			_presentationParser = presentationParser;
			_slideMastersParser = slideMastersParser;
			_handoutMasterParser = handoutMasterParser;
			_notesMasterParser = notesMasterParser;
			_slideParser = slideParser;
			_progressTracker = progressTracker;
			_commentAuthorsParser = commentAuthorsParser;
			_modernCommentAuthorsParser = modernCommentAuthorsParser;
		}

		/// <summary>
		/// Runs the whole pipeline for one extracted archive. extractedArchivePath must be the root
		/// folder the package was unpacked to, because both identifiers read from it. Reordering
		/// steps changes what later stages find. For example, the part-paths step writes the
		/// properties file paths into PptxDocumentPropertiesParserContext, and it runs ahead of
		/// ParseProperties.
		/// </summary>
		public void Parse(string extractedArchivePath, IDispatcherConfiguration dispatcherConfiguration)
		{
			// Called before any stage can report progress for a file.
			_progressTracker.Initialize();

			_archivePartPathsIdentifierParser.LoadData(extractedArchivePath);

			_presentationPathIdentifier.LoadData(extractedArchivePath);
			_presentationRelationshipsIdentifier.LoadPresentationRelationships();

			_pptxDocumentPropertiesParser.ParseProperties();
			_presentationParser.Process(dispatcherConfiguration);
			_handoutMasterParser.Process();
			_notesMasterParser.Process();
			_slideMastersParser.Process();

			_commentAuthorsParser.Process();
			_modernCommentAuthorsParser.Process();

			// Slides are processed last, after the masters and both comment-author parts.
			_slideParser.Process(dispatcherConfiguration);
		}
	}
}
