/*
 * Supplies the route list for paragraph properties. The first Routes() call resolves ten routes
 * from the injected Container, in the order written, and caches them in _routes so later calls
 * return that same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ExtendedRoutes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.SymbolExtension;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class ParagraphPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        #region Class Memeber declaration
        /// <summary>
        /// Only read in Routes(), so all ten route types must be registered by the time it first
        /// runs.
        /// </summary>
        private readonly Container _container;
		/// <summary>
		/// Null until first built, then the shared list, so edits by one caller carry over to later
		/// calls.
		/// </summary>
		private List<IRoute<Entity>> _routes;
        #endregion
        public ParagraphPropertiesDispatchConfiguration(Container container)
            : base()
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The trailing comma after the last entry is allowed in a C# collection initializer
            // and adds no element, so the list holds exactly ten routes.
            // ParagraphDispatchConfiguration also resolves ParagraphPropertiesDispatchRoute
            // through its own Resolve call.
            return _routes ?? (_routes = new List<IRoute<Entity>>
                                {
                                    _container.Resolve<ParagraphStyleRoute>(),
                                    _container.Resolve<RemoveEmptyTagRoute>(),
                                    _container.Resolve<IndentationLevelPropertyRoute>(),
                                    _container.Resolve<NumberingIdPropertyRoute>(),
                                    _container.Resolve<NumberingPropertiesEndRoute>(),
                                    _container.Resolve<ParagraphPropertiesEndRoute>(),
                                    _container.Resolve<TableParagraphPropertiesEndRoute>(),
                                    _container.Resolve<SaveParagraphPropertiesInnerXmlToContextRoute>(),
                                    _container.Resolve<AlternateContentForPropertiesDispatchRoute>(),
                                    _container.Resolve<ParagraphPropertiesDispatchRoute>(),

                                });
        }
    }
}
