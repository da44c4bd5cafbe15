/*
 * Sets up the dispatcher for a whole comments part: scope context, authors, the comments dispatch
 * route and general dispatch, each resolved from the container and registered in that sequence.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentsDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container _container;

        public CommentsDispatcherConfiguration(Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            // Registered ahead of CommentsDispatchRoute in the dispatcher's route list.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<AuthorRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentsDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
