/*
 * Registers the routes for a text box: ScopeContextRoute first, then TextBodyDispatchRoute, which
 * passes txBody entities on with TextBodyDispatchConfiguration, and the general DispatchRoute
 * last.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class TextBoxDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public TextBoxDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Uses the same order as FontReferenceDispatcherConfiguration, with
            // TextBodyDispatchRoute in the middle slot instead of FontReferenceDispatchRoute.
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<TextBodyDispatchRoute>());

            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }
    }
}
