/*
 * Registers the routes used to rewrite an existing comment authors part, each resolved from the
 * container: scope tracking, updating an existing author, appending a new author when the list
 * closes, and a copy-through route. CommentsFallbackWriterRoute is registered last because its
 * CanHandle clears the handled flag that CommentAuthorsRoute sets.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentAuthorsDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;
		
		public CommentAuthorsDispatcherConfiguration(Container container)
		{
			_container = container;
		}
		
		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentAuthorsRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentAuthorsListRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentsFallbackWriterRoute>());
		}
	}
}
