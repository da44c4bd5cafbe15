/*
 * Prepares a dispatcher for a notes master part. It registers the scope context route, the notes
 * master dispatch route and the general dispatch route, in that order. Each route is resolved from
 * the container when Configure runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal class NotesMasterDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public NotesMasterDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<NotesMasterDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<Core.Routes.DispatchRoute>());
        }
    }
}
