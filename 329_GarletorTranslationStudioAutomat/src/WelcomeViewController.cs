using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// The welcome view as plug-ins reach it (the context of their ribbon groups and actions in that view).
    /// </summary>
    [BindController("WelcomeView")]
    public class WelcomeViewController : AbstractBindedController
    {
        public WelcomeViewController(IStudioWindow studioWindow)
            : base(studioWindow)
        {
        }
    }
}
