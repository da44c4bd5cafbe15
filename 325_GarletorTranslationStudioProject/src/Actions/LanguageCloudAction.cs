using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.TranslationStudio.Common;
using System.Diagnostics;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    /// <summary>
    /// The action is only available when the licence allows project creation.
    /// </summary>
    [LicensedFeature("AllowProjectCreation")]
    internal class LanguageCloudAction : AbstractAction
    {
        public override void Execute()
        {
            // Hands the configured address to the shell, which opens it in the default browser: the cloud's page at the
            // web address of the signed-in account's region, which the global API the program's cloud settings name
            // (BestMatchServiceUrlsConfig) gives at sign-in.
            Process.Start(StudioPluginManager.Resolve<ILanguageCloudUriHelper>().GetLocalizedWebpage());
        }
    }
}
