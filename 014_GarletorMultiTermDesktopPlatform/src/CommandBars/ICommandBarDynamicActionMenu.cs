/*
 * A menu that holds a collection of actions, one of which is the current action.
 * CurrentActionChanged and AllowCurrentActionChange sit alongside it, together with style, checked
 * and toggle state for the menu itself.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICommandBarDynamicActionMenu : IMenu, ICommandBar, ICommandBarItem, IRibbonCustomizationItem
    {
        event EventHandler CurrentActionChanged;

        ICommandBarAction CurrentAction { get; set; }

        CommandBarActionCollection Actions { get; }

        bool ShowText { get; set; }

        bool AllowCurrentActionChange { get; set; }

        ActionStyle Style { get; set; }

        bool Checked { get; set; }

        bool AllowToggle { get; set; }
    }
}
