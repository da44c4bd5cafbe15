using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// The translation memories view as plug-ins reach it (the context of their ribbon groups and actions in that view).
    /// </summary>
    [BindController("TranslationMemoriesView")]
    public class TranslationMemoriesViewController : AbstractBindedController
    {
        public TranslationMemoriesViewController(IStudioWindow studioWindow)
            : base(studioWindow)
        {
        }
    }
}
