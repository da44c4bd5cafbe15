/*
 * Assembles the route list for a glossary document, combining general routes resolved from the
 * container with the routes from the GlossaryDocument namespace. The list is built on the first
 * Routes call and kept in _routes. Later calls return that same object, so the container is
 * consulted only once per configuration instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class GlossaryDocumentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Stays null until the first Routes call and is never reset afterwards.
        /// </summary>
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        public GlossaryDocumentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // Entries are stored in exactly this written order, with the two shared routes placed
            // ahead of the glossary-specific ones.
            return _routes ?? (_routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>
            {
                _container.Resolve<ElementScopeRoute>(),
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<Parser.GlossaryDocument.DocPartNameRoute>(),
                _container.Resolve<Parser.GlossaryDocument.DocPartTypeRoute>(),
                _container.Resolve<Parser.GlossaryDocument.ReducedParagraphDispatchRoute>(),
                _container.Resolve<Parser.GlossaryDocument.DocPartEndRoute>(),
                _container.Resolve<Parser.GlossaryDocument.ParagraphPositionRecorderRoute>(),
                _container.Resolve<Parser.GlossaryDocument.GlossaryDocumentDispatchRoute>()
            });
        }
    }
}
