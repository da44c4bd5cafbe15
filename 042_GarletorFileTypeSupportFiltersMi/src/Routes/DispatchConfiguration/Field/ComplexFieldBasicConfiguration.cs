/*
 * Builds the route list for complex-field content from a shared dependency container and hands it
 * to callers through the IDispatchRoutesConfiguration contract. The constructor only stores the
 * container, and no route is resolved until Routes is first called. That call resolves each route
 * type and caches the list, and every later call returns the same list object.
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
    internal class ComplexFieldBasicConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Source of every route instance in the list; it must be usable by the time Routes is
        /// first called, because resolution is deferred until then.
        /// </summary>
        private readonly Container _container;

        /// <summary>
        /// Null until the first Routes call, then the cached list; a caller that adds or removes
        /// items changes what all later calls return.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public ComplexFieldBasicConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The null-coalescing assignment resolves all nineteen route types only while the
            // cache is empty, keeping them in the written order from SetEntityHandledRoute to
            // RevisedFieldInstructionTextRoute.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<TextRunRoute>(),
                _container.Resolve<TextRoute>(),
                _container.Resolve<FootnoteReferenceRoute>(),
                _container.Resolve<EndnoteReferenceRoute>(),
                _container.Resolve<TableRunStatusCollectorRoute>(),
                _container.Resolve<TableRunPropertiesEndRoute>(),
                _container.Resolve<SimpleFieldDispatchRoute>(),
                _container.Resolve<DeletedContentConfigurationSwitchRoute>(),
                _container.Resolve<NonTranslatableFieldCodeRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<FieldCodeTextRoute>(),
                _container.Resolve<FieldCodeSpecialCharacterRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>(),
                _container.Resolve<ComplexFieldExtractedContentRoute>(),
                _container.Resolve<ComplexFieldContentRoute>(),
                _container.Resolve<ComplexFieldDispatchRoute>(),
                _container.Resolve<FormFieldDispatchRoute>(),
                _container.Resolve<RevisedFieldInstructionTextRoute>()
            });
        }
    }
}
