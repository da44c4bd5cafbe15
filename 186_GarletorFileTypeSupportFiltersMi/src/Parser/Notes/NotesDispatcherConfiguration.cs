/*
 * Registers three top-level routes with a notes dispatcher, in this order: scope tracking, the
 * notes dispatch route and the core DispatchRoute. Each Configure call resolves them again from
 * the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
  internal class NotesDispatcherConfiguration : IDispatcherConfiguration
  {
    private readonly Container _container;

    public NotesDispatcherConfiguration(Container container)
    {
      _container = container;
    }

    public void Configure(IDispatcher dispatcher)
    {
      dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
      dispatcher.RegisterRoute(_container.Resolve<NotesDispatchRoute>());
      dispatcher.RegisterRoute(_container.Resolve<Core.Routes.DispatchRoute>());
    }
  }
}
