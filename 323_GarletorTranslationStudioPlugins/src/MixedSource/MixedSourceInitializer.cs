using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
    /// <summary>
    /// An initializer kick-starting the mixed source view model when Studio starts.
    /// </summary>
    [ApplicationInitializer]
    class MixedSourceInitializer : IApplicationInitializer
    {
        /// <summary>
        /// The initialize method called by Studio. Since the mixed source VM needs access to the EditorController
        /// object once it is active, we cannot create that object here. So this method just triggers the Initialize
        /// method of the shared MixedSourceViewModel instance.
        /// </summary>
        public void Execute()
        {
            // Runs once at startup, before any editor exists, so only the shared instance is
            // prepared here; attaching to the editor controller has to wait until the editor
            // becomes active.
            MixedSourceViewModel.Instance.Initialize();
        }
    }
}
