/*
 * Lists the routes offered when the content of a drawing paragraph is dispatched: the paragraph
 * itself, its properties, runs, breaks, fields and math text. Most appear as a plain route paired
 * with a dispatch route.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
	internal class DrawingParagraphDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Null until the first Routes call, then reused.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		public DrawingParagraphDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The routes are resolved lazily and only once per configuration instance. Later calls
			// return the same list object, so any change a caller makes to it is seen by every
			// later caller.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<DrawingParagraphRoute>(), 
					_container.Resolve<DrawingParagraphDispatchRoute>(), 
					_container.Resolve<StoreDrawingParagraphPropertiesRoute>(),
					_container.Resolve<StoreDrawingParagraphPropertiesDispatchRoute>(), 
					_container.Resolve<DrawingRunDispatchRoute>(),
					_container.Resolve<BreakRoute>(),
					_container.Resolve<BreakDispatchRoute>(),
					_container.Resolve<FieldRoute>(),
					_container.Resolve<FieldDispatchRoute>(),
					_container.Resolve<MathTextRoute>(),
					_container.Resolve<MathTextDispatchRoute>()
				};
			}
			return _handlers;
		}
	}
}
