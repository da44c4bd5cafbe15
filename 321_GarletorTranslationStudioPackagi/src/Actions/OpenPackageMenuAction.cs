/*
 * Declares a command-bar action for opening a package, shown as a large button in the Projects
 * category, that adds no behaviour of its own beyond what it inherits from OpenPackageAction.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Packaging;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    /// <summary>
    /// The three key flags are OR-ed into one value, so the shortcut is Ctrl+Alt+K.
    /// </summary>
    [Shortcut(Keys.K | Keys.Control | Keys.Alt)]
    [Action(Id = "OpenPackageMenuAction",
        Category = nameof(PluginResources.Category_Projects),
        Description = nameof(PluginResources.OpenPackageAction_Description), 
        Icon = nameof(PluginResources.OpenPackage_Icon),                     
        Name = nameof(PluginResources.OpenPackageMenuAction_Name),
        Size = ActionSize.Large, 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Default)
        ]
    internal class OpenPackageMenuAction : OpenPackageAction
    {
        /// <summary>
        /// The opener is only handed to the base constructor; this class keeps no state itself.
        /// </summary>
        public OpenPackageMenuAction(IUIPackageOpener iUIPackageOpener) : base(iUIPackageOpener) { }     
    }
}
