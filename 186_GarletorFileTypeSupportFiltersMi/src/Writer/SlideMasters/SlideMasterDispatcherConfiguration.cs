/*
 * Sets up the slide-master writer's dispatcher by resolving each Entity route from the container
 * and registering them in a fixed sequence. The sequence mixes shared routes with drawing,
 * hyperlink, table, font-mapping and placeholder handling.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
	internal class SlideMasterDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public SlideMasterDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Registers fifteen routes, one call each. Every Resolve goes through the container passed
		/// to the constructor, so each route gets whatever dependencies and lifetime its container
		/// registration defines.
		/// </summary>
		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideMasterNamespacesRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideMasterTextWriterRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ListLevelParagraphPropertiesRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<NonVisualDrawingPropertiesRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<HyperlinkRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TablePropertiesRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TableParagraphPropertiesRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TableGridRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TableTextRunRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<TableRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<FontMappingDefaultRunPropertiesRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<FontMappingStyleFontRoute>());
			// PlaceholderShapeRoute writes its own tag and marks the entity handled. It claims ph
			// elements only when the master-view extraction settings allow it.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<PlaceholderShapeRoute>());
			// Registered last. Its CanHandle accepts every entity and passes it to
			// DrawingTextFallbackWriterService, which makes it the only route here with no
			// condition.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<SlideMasterFallbackWriterRoute>());
		}
	}
}
