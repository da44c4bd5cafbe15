/*
 * Supplies condition evaluation with the service context of the given view's site, read anew on
 * every request.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using Garletor.MultiTerm.Desktop.Platform.Services;

    internal class ViewConditionInitializer : Extensions.AbstractConditionInitializer
    {
        private IView _view;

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
