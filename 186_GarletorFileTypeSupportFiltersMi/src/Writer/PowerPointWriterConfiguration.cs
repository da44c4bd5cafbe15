/*
 * Registers the writer's handlers for found paragraph units with a dispatcher, taking each route
 * from the container and adding it under the single message type ParagraphUnitFound. The class
 * keeps only the container given at construction, and Configure does all the work when called with
 * the dispatcher. The container must be able to resolve every route type listed here. The routes
 * are registered in one fixed sequence; whether that sequence changes which route gets a message
 * depends on the dispatcher.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer
{
	/// <summary>
	/// Ties the container to a dispatcher, so route objects come from the container's registrations
	/// rather than being created here.
	/// </summary>
	internal class PowerPointWriterConfiguration : IDispatcherConfiguration
	{
		/// <summary>
		/// Source of every route instance; set once in the constructor and only read in Configure.
		/// </summary>
		private readonly Container _container;

		public PowerPointWriterConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Each call registers all sixteen routes again, so calling it twice on the same dispatcher
		/// adds each route a second time.
		/// </summary>
		public void Configure(IDispatcher dispatcher)
		{
			// All registrations use ParagraphUnitFound as the key, so these routes compete for or
			// share the same messages, and each covers a different part of the presentation.
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<SlideMasterParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<SlideLayoutParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<SlideParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DiagramParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ChartParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<HandoutMasterParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<NotesMasterParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<NotesParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<SectionParagraphUnitRoute>());

			// This route and the hyperlink, document property and comment routes below share the
			// same message type as the slide-part routes above.
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<NonVisualDrawingPropertiesParagraphUnitRoute>());

			//Hyperlink
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<HyperlinkParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<DocumentPropertyParagraphUnitRoute>());

			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<CommentsParagraphUnitRoute>());
			
			//Embedded files
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<EmbeddedFileParagraphUnitRoute>());
			
			// Chart user shapes get their own route, separate from the chart route registered
			// earlier.
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<UserShapesParagraphUnitRoute>());
			
			// Modern comments are routed separately from the comments route registered before the
			// embedded files.
			dispatcher.RegisterRoute<ParagraphUnitFound>(_container.Resolve<ModernCommentsParagraphUnitRoute>());
		}
	}
}
