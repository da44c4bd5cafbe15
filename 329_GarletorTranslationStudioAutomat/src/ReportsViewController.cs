/*
 * Binds a controller to the view registered as "ReportsView" and hands the studio window to the
 * base class; the initialization hook runs with the view context.
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    [BindController("ReportsView")]
    public class ReportsViewController : AbstractBindedController
    {
        public ReportsViewController(IStudioWindow studioWindow)
            : base(studioWindow)
        {
        }

        /// <summary>
        /// Left empty, so binding to the view adds no setup beyond what the base class performs.
        /// </summary>
        protected override void Initialize(IViewContext context)
        {
            
        }
    }
}
