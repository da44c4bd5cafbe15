/*
 * Registers the routes for a comment's content on a dispatcher, each resolved from the container:
 * scope context, text body dispatch, then general dispatch.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container _container;

        public CommentDispatcherConfiguration(Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // The routes are registered in this sequence, so any ordering the dispatcher applies
            // follows this list.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TextBodyDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
