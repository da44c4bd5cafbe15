/*
 * Lists the handlers applied while reading style entities: routes for adding an extracted style to
 * a collection, style attributes, the style name, run properties in a style, style extraction and
 * a hidden property value, then routes for default run properties, marking a paragraph as a list
 * item and marking style children as handled. All nine come from the container and are cached in
 * _routes on the first call to Routes.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Style;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class StyleDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until first use; afterwards every Routes call returns this same list.
        /// </summary>
        private List<Action<Entity>> _routes;

        public StyleDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>> { _container.Resolve<AddExtractedStyleInCollectionRoute>().Handle,
           _container.Resolve<StyleAttributesRoute>().Handle,
           _container.Resolve<ReadStyleNameRoute>().Handle,
           _container.Resolve<RunPropertiesInStyleRoute>().Handle,
           _container.Resolve<ExtractStyleRoute>().Handle,
           _container.Resolve<ExtractHiddenPropertyValueRoute>().Handle,

           _container.Resolve<RunPropertiesDefaultStyleRoute>().Handle,
           _container.Resolve<MarkParagraphAsListItemRoute>().Handle,
           _container.Resolve<MarkStylesChildrenAsHandledRoute>().Handle
       };
            }

            return _routes;
        }

    }
}
