/*
 * Supplies the route list for the children of a table properties element, resolving it from the
 * container on the first Routes() call and caching it. Most property elements are only named in
 * _knownEntities for MarkEntityAsHandledRoute, while caption and description also have their own
 * routes.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class TablePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Read only when Routes() first builds the list.
        /// </summary>
        private readonly Container _container;
        private List<IRoute<MarkupReader.Entity>> _routes;
        /// <summary>
        /// Property element names given to MarkEntityAsHandledRoute. w:tblCaption and
        /// w:tblDescription are listed here and are also covered by TableCaptionRoute and
        /// TableDescriptionRoute.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            "w:bidiVisual",
            "w:shd",
            "w:tblBorders",
            "w:tblCaption",
            "w:tblCellMar",
            "w:tblCellSpacing",
            "w:tblDescription",
            "w:tblInd",
            "w:jc",
            "w:tblLayout",
            "w:tblLook",
            "w:tblOverlap",
            "w:tblpPr",
            "w:tblPrChange",
            "w:tblStyle",
            "w:tblW"
        };

        public TablePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // Built once, and later calls return the stored list. In this order TableCaptionRoute
            // and TableDescriptionRoute come before MarkEntityAsHandledRoute.
            return _routes ?? (_routes = new List<IRoute<MarkupReader.Entity>>
            {
                _container.Resolve<TableCaptionRoute>(),
                _container.Resolve<TableDescriptionRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                _container.Resolve<TablePropertiesDispatchRoute>(),
                _container.Resolve<TablePropertiesRoute>(),
            });
        }
    }
}
