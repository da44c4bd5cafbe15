/*
 * Declares an internal contract that extracts samples from one folder to another and opens them in
 * a studio window.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
    internal interface ISamplesManager
    {
        void ExtractAndOpenSamples(IStudioWindow studioWindow, string applicationProductVersion, string fromFolder, string toFolder);
    }
}
