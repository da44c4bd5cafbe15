/*
 * Condition initializer tied to a view: conditions resolve against the service context of the
 * view's site, which is read each time GetServiceContext is called.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <internalonly/>
    internal class ViewConditionInitializer : AbstractConditionInitializer
    {
        private readonly IView _view;

        public ViewConditionInitializer(IView view)
        {
            _view = view;
        }

        protected override IServiceContext GetServiceContext()
        {
            return _view.ViewSite.ServiceContext;
        }
    }
}
