/*
 * Condition initializer tied to a view part: conditions resolve against the service context of the
 * part's own site, which is read on each GetServiceContext call rather than stored.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <internalonly/>
    internal class ViewPartConditionInitializer : AbstractConditionInitializer
    {
        private readonly IViewPart _viewPart;

        public ViewPartConditionInitializer(IViewPart viewPart)
        {
            _viewPart = viewPart;
        }

        protected override IServiceContext GetServiceContext()
        {
            return _viewPart.ViewPartSite.ServiceContext;
        }
    }
}
