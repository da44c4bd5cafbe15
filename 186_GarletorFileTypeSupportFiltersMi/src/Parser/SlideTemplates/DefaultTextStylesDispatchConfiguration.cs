using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
	internal class DefaultTextStylesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		public DefaultTextStylesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		private List<IRoute<Entity>> _handlers;

		/// <summary>
		/// The route list is built on the first call and cached, so later calls return the same
		/// list and route instances; this is not guarded for concurrent first calls.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			if (_handlers == null)
			{
				// The order here follows the nesting of the default text style markup, from the
				// dispatch route down to the list-level paragraph properties.
				_handlers = new List<IRoute<Entity>>
				{
					// If Content Types say this is a DefaultTextStyles...
					_container.Resolve<DefaultTextStylesDispatchRoute>(),

					// ...and this is the DefaultTextStyles...
					_container.Resolve<DefaultTextStylesRoute>(),

					// ...and this is some DefaultParagraphProperties...
					_container.Resolve<DefaultParagraphPropertiesDispatchRoute>(),

					// ...and this is some ListLevel in the list style properties...
					_container.Resolve<ListLevelParagraphPropertiesRoute>(),

					// ...delegate to the ListLevel ParagraphProperties dispatcher for further processing
					_container.Resolve<ListLevelParagraphPropertiesDispatchRoute>()
                };
			}

			return _handlers;
		}
	}
}
