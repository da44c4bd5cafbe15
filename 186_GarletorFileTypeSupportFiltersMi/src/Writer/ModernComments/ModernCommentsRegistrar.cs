/*
 * Wires the modern-comments writer into the dependency container: one shared comments context, the
 * routes and dispatcher configurations that fill it during dispatch, and the writers that turn its
 * contents into comment parts and slide links. ModernCommentsWriter is the entry point that
 * depends on the rest. It needs the text file writer, the studio-comments writer, both dispatcher
 * configurations and the slide relationship writer. The authors and comment-list sections register
 * their own dispatcher configuration, writers and routes. All of these resolve the same
 * ModernCommentsWriterContext, so state collected by one route is visible to the writers that run
 * later.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
	internal static class ModernCommentsRegistrar
	{
		internal static void Register(Container container)
		{
			// Marked AsSingleInstance so that every route, processor and writer below that
			// resolves ModernCommentsWriterContext works on the same collected comments, authors
			// and current comment or reply.
			container.Register(c => new ModernCommentsWriterContext()).AsSingleInstance();
			// The modern context is passed where the base text file writer expects a
			// CommentsWriterContextBase, so the inherited file-writing logic reads the modern
			// comment state.
			container.Register(c => new ModernCommentsTextFileWriter(c.Resolve<PowerPointWriterContext>(),
																	 c.Resolve<ModernCommentsWriterContext>(),
																	 c.Resolve<TargetFileWriter>()));

			// Dispatcher configurations are handed the container itself rather than resolved
			// dependencies.
			container.Register(c => new ModernStudioCommentsDispatcherConfiguration(c));
			container.Register(c => new ModernStudioCommentsWriter(c.Resolve<		ModernCommentsWriterContext>(),
																   c.Resolve<PowerPointWriterContext>(),
																   c.Resolve<PresentationWriterContext>(),
																   c.Resolve<IFileService>()));

			container.Register(c => new ModernCommentsRelationSlideWriter(c.Resolve<IXmlDocumentService>(),
																		  c.Resolve<PowerPointWriterContext>()));

			// Depends on both dispatcher configurations: the ordinary one is used when translated
			// comment paragraph units were found, and the studio one when only studio or
			// file-level comments must be written.
			container.Register(c => new ModernCommentsWriter(c.Resolve<ModernCommentsDispatcherConfiguration>(),
															 c.Resolve<ModernCommentsWriterContext>(),
															 c.Resolve<PowerPointWriterContext>(),
															 c.Resolve<PresentationWriterContext>(),
															 c.Resolve<ModernCommentsTextFileWriter>(),
															 c.Resolve<ModernStudioCommentsWriter>(),
															 c.Resolve<ModernStudioCommentsDispatcherConfiguration>(),
															 c.Resolve<ModernCommentsRelationSlideWriter>()));

			container.Register(c => new ModernCommentsDispatcherConfiguration(c));
			container.Register(c => new ModernCommentsParagraphUnitRoute(c.Resolve<ModernCommentsWriterContext>()));
			container.Register(c => new ModernCommentMarkupDataVisitor());
			// The text route resolves ITextConversionService, while the authors route and the
			// processor below resolve the concrete PptxTextConversionService.
			container.Register(c => new ModernCommentTextRoute(c.Resolve<ModernCommentsWriterContext>(),
															   c.Resolve<ITextConversionService>(),
															   c.Resolve<DispatchContext>(),
															   c.Resolve<EntityScopeContext>(),
															   c.Resolve<ModernCommentMarkupDataVisitor>()));
			container.Register(c => new ModernCommentRoute(c.Resolve<ModernCommentsWriterContext>()));
			container.Register(c => new ModernCommentsWriterRoute(c.Resolve<DispatchContext>(),
																  c.Resolve<ModernCommentsWriterContext>()));
			container.Register(c => new ModernCommentReplyRoute(c.Resolve<ModernCommentsWriterContext>()));

			//ModernComments/Authors			
			container.Register(c => new ModernCommentAuthorsDispatcherConfiguration(c));
			// The authors writer reuses the same ModernCommentsTextFileWriter registration as
			// ModernCommentsWriter, with its own authors dispatcher configuration.
			container.Register(c => new ModernCommentAuthorsWriter(c.Resolve<ModernCommentsWriterContext>(),
																   c.Resolve<ModernCommentsTextFileWriter>(),
																   c.Resolve<ModernCommentAuthorsDispatcherConfiguration>(),
																   c.Resolve<PowerPointWriterContext>(),
																   c.Resolve<PresentationWriterContext>()));

			container.Register(c => new ModernCommentAuthorsRoute(c.Resolve<ModernCommentsWriterContext>(),
																  c.Resolve<DispatchContext>(),
																  c.Resolve<PptxTextConversionService>()));
			container.Register(c => new ModernCommentAuthorsListRoute(c.Resolve<ModernCommentsWriterContext>()));

			//ModernComments/Comments			
			container.Register<IGuidGenerator>(c => new GuidGenerator()).AsSingleInstance();
			container.Register(c => new ModernCommentsProcessor(c.Resolve<ModernCommentsWriterContext>(),
																c.Resolve<PptxTextConversionService>(),
																c.Resolve<PresentationWriterContext>(),
																c.Resolve<PowerPointWriterContext>(),
																c.Resolve<IGuidGenerator>()));

			container.Register(c => new ModernFileLevelCommentListRoute(c.Resolve<ModernCommentsWriterContext>(),
																		c.Resolve<PresentationWriterContext>(),
																		c.Resolve<PowerPointWriterContext>()));
			container.Register(c => new ModernCommentListRoute(c.Resolve<ModernCommentsWriterContext>(),
															   c.Resolve<PresentationWriterContext>(),
															   c.Resolve<PowerPointWriterContext>()));
		}
	}
}
