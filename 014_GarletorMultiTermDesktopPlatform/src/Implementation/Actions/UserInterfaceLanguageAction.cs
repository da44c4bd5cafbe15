/*
 * Static action that asks the studio, reached through the action's window, to show the user
 * interface language dialog.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    /// <summary>
    /// Opens the user interface language dialog.
    /// </summary>
    [StaticAction(
        Id = "UserInterfaceLanguageAction",
        Name = "UserInterfaceLanguageAction",
        Category = "Category_Window",
        Description = "UserInterfaceLanguageAction_Description",  
        Icon = "UserInterfaceLanguage")]
    internal class UserInterfaceLanguageAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Window is assigned by Init, so this relies on Init having run before Execute.
            Window.Studio.ShowUserInterfaceLanguageDialog();
        }
    }
}
