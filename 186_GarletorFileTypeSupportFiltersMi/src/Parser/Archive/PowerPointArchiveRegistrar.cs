/*
 * Wires up the objects that parse a pptx archive. These are the identifiers for part paths and
 * presentation relationships, the archive parser that takes the parsers for document properties,
 * presentation, masters, slides and comment authors, and the dispatch and progress services. Each
 * registration is a factory that pulls its dependencies from the container when resolved.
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
	/// <summary>
	/// Class containing all registrations related to parsing pptx archives.
	/// </summary>
	internal static class PowerPointArchiveRegistrar
	{
		public static void Register(Container container)
		{
			// The configuration receives the container itself rather than resolved dependencies.
			container.Register(c => new PowerPointParserConfiguration(c));
			container.Register(c => new ArchivePartPathsIdentifierParser(
				c.Resolve<PptxDocumentPropertiesParserContext>(),
				c.Resolve<Core.Relationships.RelationshipsFileProcessor>()));
			container.Register(c => new PresentationRelationshipsIdentifier(
				c.Resolve<Context.PowerPointParserContext>(),
				c.Resolve<Core.Relationships.RelationshipsFileProcessor>()));
			// The archive parser takes twelve collaborators. Adding a parser means adding both a
			// constructor parameter and a Resolve call here, in matching order.
			container.Register(c => new ArchiveParser(
				c.Resolve<ArchivePartPathsIdentifierParser>(),
				c.Resolve<PresentationPathIdentifier>(),
				c.Resolve<PresentationRelationshipsIdentifier>(),
				c.Resolve<PptxDocumentPropertiesParser>(),
				c.Resolve<PresentationParser>(),
				c.Resolve<SlideMastersParser>(),
				c.Resolve<HandoutMasterParser>(),
				c.Resolve<NotesMasterParser>(),
				c.Resolve<SlideParser>(),
				c.Resolve<ProgressTracker>(),
                c.Resolve<CommentAuthorsParser>(),
				c.Resolve<ModernCommentAuthorsParser>()));

			container.Register(c => new DefaultDispatchConfiguration(c));
			// These are marked as single instances, so every resolution shares one routes service
			// and one progress tracker. Progress recorded by one component is therefore seen by
			// the others.
			container.Register(c => new Core.Services.ActiveDispatchRoutesService(c.Resolve<DefaultDispatchConfiguration>())).AsSingleInstance();
			container.Register(c => new ProgressTracker(c.Resolve<Core.Context.SharedContext>(), c.Resolve<IProgressReporter>(), c.Resolve<Core.Services.IFileService>())).AsSingleInstance();
		}
	}
}
