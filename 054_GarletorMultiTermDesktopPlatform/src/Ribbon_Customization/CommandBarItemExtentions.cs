using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;


namespace Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization
{
    internal static class CommandBarItemExtentions
    {
        /// <summary>
        /// sets the visibility of a command bar item
        /// </summary>
        internal static void SetVisibility(this ICommandBarItem item, bool visible)
        {
            // Unwraps submenu items first so the visibility change reaches the underlying item
            // rather than the wrapper.
            item = item.GetItem();
            item.Visible = visible;
        }

        /// <summary>
        /// returns whether the command bar can be set to visible or not
        /// </summary>
        internal static bool CanSetCommandBarItemToVisible(this ICommandBarItem commandbar)
        {
            //only perform the check if the item is not a custom item or an action relating to a custom item
            //custom items should always be set to visible.
            //if the item is an actionmenu then its the ribbon tab item and we need to leave them as is
            if (!commandbar.Visible && commandbar.IsCustomItem != true && !(commandbar is IgCommandBarActionMenu))
            {
                // Probes whether the item accepts being made visible: it is set visible, read
                // back, then restored.
                commandbar.SetVisibility(true);

                if (commandbar.Visible)
                {

                    // Restores the hidden state so the probe leaves the item unchanged when it
                    // succeeds.
                    commandbar.SetVisibility(false);
                    return true;
                }

                // The item stayed hidden despite the request, so it cannot be made visible.
                return false;
            }

            // Items that are already visible, custom items and action menus always report true
            // without probing.
            return true;
        }

        /// <summary>
        /// returns the item that the action/submenu item is based off
        /// </summary>
        internal static ICommandBarItem GetItem(this ICommandBarItem item)
        {
            //This is to add support for actions added to submenu's on the gallery menu, this is required for GARLETOR Passolo
            if (item is SubCommandBarItem)
            {
                var innerItem = item as SubCommandBarItem;

                // A SubCommandBarItem with no inner item is returned as itself.
                if (innerItem.InnerItem != null)
                {
                    item = innerItem.InnerItem;
                }
            }

            return item;
        }

        /// <summary>
        /// Returns a command bar based on a path.
        /// </summary>
        /// <param name="path">Path should in the format of "GroupName/SubGroupName/SubGroup/MenuItem"</param>
        /// <returns>Child command bar on the specified path or <c>null</c> if none.</returns>
        internal static ICommandBar FindChildCommandBarByPath(this ICommandBar commandBar, string path)
        {
            var cmdBar = commandBar.FindByPath(path);

            if (cmdBar == null)
            {
                return null;
            }

            // The found item is unwrapped before the cast, so a submenu wrapping a command bar
            // still resolves; anything that is not an ICommandBar gives null.
            return cmdBar.GetItem() as ICommandBar;
        }
    }
}
