using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.TranslationStudio.Common;
using LicensedFeature = Garletor.Desktop.Platform.LicensedFeatureAttribute;
using System.Diagnostics;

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
            // Hands the configured address to the shell, which opens it in the default browser.
            Process.Start(StringResources.LanguageCloudURL);
        }
    }
}
