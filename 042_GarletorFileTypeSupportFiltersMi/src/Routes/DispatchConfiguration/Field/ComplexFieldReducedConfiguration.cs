/*
 * Supplies a smaller route set for complex fields: seven routes, each also present in
 * ComplexFieldCompleteConfiguration and kept in the same relative order. They cover field code
 * text, batching, field content and dispatch, deleted-content switching and revised instruction
 * text, without the text, drawing, table or ComplexFieldExtractedContentRoute routes of the
 * complete set.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
    internal class ComplexFieldReducedConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        public ComplexFieldReducedConfiguration(Container container)
        {
            _container = container;
        }

        private List<IRoute<Entity>> _routes;
        public List<IRoute<Entity>> Routes()
        {
            // Resolved once on the first call and cached in _routes; later calls return that list
            // unchanged.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<DeletedContentConfigurationSwitchRoute>(),
                _container.Resolve<FieldCodeTextRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>(),
                _container.Resolve<ComplexFieldContentRoute>(),
                _container.Resolve<ComplexFieldDispatchRoute>(),
                _container.Resolve<RevisedFieldInstructionTextRoute>(),
            });
        }
    }
}
