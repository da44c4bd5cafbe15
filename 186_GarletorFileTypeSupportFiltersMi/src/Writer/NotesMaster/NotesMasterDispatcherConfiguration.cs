/*
 * Registers the routes used by the notes master dispatcher, resolving each one from the container
 * each time Configure is called. Notes master routes for namespaces, text and fallback are mixed
 * with shared routes for list levels, drawing properties, hyperlinks, tables, font mapping and
 * placeholder shapes. The text writer route and the fallback route both accept every entity. Which
 * of them acts on a given entity therefore depends on how the dispatcher picks among matching
 * routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;
using HyperlinkRoute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks.HyperlinkRoute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public NotesMasterDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Routes are registered in this order, with the fallback route added last after all
			// the others.
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute(_container.Resolve<NotesMasterNamespaceRoute>());
			dispatcher.RegisterRoute(_container.Resolve<NotesMasterTextWriterRoute>());
			dispatcher.RegisterRoute(_container.Resolve<ListLevelParagraphPropertiesRoute>());
			dispatcher.RegisterRoute(_container.Resolve<NonVisualDrawingPropertiesRoute>());
			dispatcher.RegisterRoute(_container.Resolve<HyperlinkRoute>());
			dispatcher.RegisterRoute(_container.Resolve<TablePropertiesRoute>());
			dispatcher.RegisterRoute(_container.Resolve<TableParagraphPropertiesRoute>());
			dispatcher.RegisterRoute(_container.Resolve<TableTextRunRoute>());
			dispatcher.RegisterRoute(_container.Resolve<TableGridRoute>());
			dispatcher.RegisterRoute(_container.Resolve<TableRoute>());
			dispatcher.RegisterRoute(_container.Resolve<FontMappingDefaultRunPropertiesRoute>());
			dispatcher.RegisterRoute(_container.Resolve<FontMappingStyleFontRoute>());
			dispatcher.RegisterRoute(_container.Resolve<PlaceholderShapeRoute>());
			dispatcher.RegisterRoute(_container.Resolve<NotesMasterFallbackWriterRoute>());
		}
	}
}
