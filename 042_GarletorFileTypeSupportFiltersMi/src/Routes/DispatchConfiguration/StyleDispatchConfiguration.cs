/*
 * Supplies the twelve routes for style entities, resolved from the Container when Routes() first
 * runs and reused afterwards. They draw on the Style and Numbering parser namespaces. The routes
 * cover collecting and extracting styles, reading style attributes, name, inheritance and run
 * properties, and numbering and indentation inside styles. A final route marks style children as
 * handled.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class StyleDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes() call. After that it is the one list returned to every
        /// caller of this instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public StyleDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Entries keep the order written, starting with AddExtractedStyleInCollectionRoute
                // and ending with MarkStylesChildrenAsHandledRoute. The list-item, numbering id
                // and indentation level routes sit together just before that last entry.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<AddExtractedStyleInCollectionRoute>(),
                    _container.Resolve<StyleAttributesRoute>(),
                    _container.Resolve<ReadStyleNameRoute>(),
                    _container.Resolve<StyleInheritanceRoute>(),
                    _container.Resolve<RunPropertiesInStyleRoute>(), 
                    _container.Resolve<ExtractStyleRoute>(), 
                    _container.Resolve<ExtractHiddenPropertyValueRoute>(),
                    _container.Resolve<RunPropertiesDefaultStyleRoute>(), 
                    _container.Resolve<MarkParagraphAsListItemRoute>(),
                    _container.Resolve<NumberingIdInsideStyleRoute>(),
                    _container.Resolve<IndentationLevelInStyleRoute>(),
                    _container.Resolve<MarkStylesChildrenAsHandledRoute>()
                };
            }

            return _routes;
        }
    }
}
