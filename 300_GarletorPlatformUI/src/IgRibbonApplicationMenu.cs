using System;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.UI.Ribbon_Customization;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// The application menu always ends with the account page, a separator and Exit.
    /// </summary>
    internal sealed class IgRibbonApplicationMenu : IgCommandBar, IRibbonApplicationMenu
    {
        private readonly ICommandBarItem[] _items;

        public IgRibbonApplicationMenu(IStudioWindow window, string id, ApplicationMenu2010 nativeMenu, IInternalUIFactory internalUIFactory) : 
            base(window, id, nativeMenu.NavigationMenu.Tools)
        {
           var accountMenuControlTag  = internalUIFactory.CreateBackStageControlItem("UserAccountMenu", StringResources.AccountMenuHeader, internalUIFactory.CreateAccountMenuPageControl());
           _items = new[] { accountMenuControlTag, internalUIFactory.CreateCommandBarSeparator("ExitSeparator"), CreateCommandBarAction("ExitRibbonAction") };
           AddRange(_items);
        }

        public void Dispose()
        {
            foreach (ICommandBarItem item in Items)
            {
                item.Dispose();
            }
        }

        protected override void OnItemAdded(ICommandBarItem item, int index)
        {
            base.OnItemAdded(item, index);
            var action = item.GetItem() as IgCommandBarAction;
            if (action != null)
            {
                action.ShowIcon = false;
            }
            // The fixed items skip the reordering, which also stops the Remove/Add calls below
            // from re-entering it.
            if (_items.Any(i => i.Id.Equals(item.Id)))
            {
                return;
            }
            //this is here because we would like to have the account menu and Exit always last in the application menu list
            foreach (ICommandBarItem commandBarItem in _items)
            {
                Remove(commandBarItem);
                Add(commandBarItem);
            }
        }
    }
}
