/*
 * Supplies condition evaluation with the service context of the given view part's site, read on
 * every request.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using Garletor.MultiTerm.Desktop.Platform.Services;

    class ViewPartConditionInitializer : Extensions.AbstractConditionInitializer
    {
        private IViewPart _viewPart;

        public ViewPartConditionInitializer(IViewPart viewPart)
        {
            this._viewPart = viewPart;
        }

        protected override IServiceContext GetServiceContext()
        {
            return _viewPart.ViewPartSite.ServiceContext;
        }
    }
}
