/*
 * Adds a window-level Help command that opens the about dialog, with menu text and tooltip built
 * from the running product's name.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [Action(Id = "about",
            Name = "HelpAboutAction",
            Description = "HelpAboutAction_Description",
            Icon = "HelpAboutAction_Icon",
            TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
            Category = "Category_Window")]
    class AboutAction : AbstractAction
    {
        public AboutAction()
        {
            // Both strings use the current culture, so the product name from
            // Application.ProductName is placed inside the localized templates.
            Text = string.Format(CultureInfo.CurrentCulture, StringResources.HelpMenu_AboutApplicationX, Application.ProductName);
            ToolTipText = string.Format(CultureInfo.CurrentCulture, StringResources.HelpAboutAction_ToolTip, Application.ProductName);
        }

        public override void Execute()
        {
            // A new dialog is created on each run and disposed when the modal call returns; its
            // license box and image follow the studio's settings, and the window's native handle
            // owns it.
            using (IAboutDialog dialog = InternalUIFactory.Instance.CreateAboutDialog())
            {
                dialog.ShowThirdPartyLicenseBox = Window.Studio.ShowThirdPartyLicenseInAboutDialog;
                dialog.AboutImage = Window.Studio.AboutDialogImage;
                dialog.ShowDialog(Window.NativeWindow);
            }
        }
    }
}
