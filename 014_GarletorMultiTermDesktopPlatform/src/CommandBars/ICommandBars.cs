/*
 * Root of a window's command bars: the classic menu, the ribbon with its application menu, quick
 * access toolbar and right-side tab toolbar, the status bar and the toolbar manager, all under one
 * service context. Context menus are created with or without a source control and later fetched by
 * id. CreateSubCommandBars makes a nested set for another service context, and Update takes a
 * force flag.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICommandBars : ISuspendUpdate
    {
        IMenu Menu { get; }

        IRibbon Ribbon { get; }

        IRibbonApplicationMenu RibbonApplicationMenu { get; }

        IRibbonQuickAccessToolbar RibbonQuickAccessToolbar { get; }

        ICommandBar RibbonRightSideTabItemsToolbar { get; }

        IStatusBar StatusBar { get; }

        IToolBarManager ToolBars { get; }

        IServiceContext ServiceContext { get; }

        IContextMenu CreateContextMenu(string id, Control sourceControl);

        IContextMenu CreateContextMenu(string id);

        IContextMenu GetContextMenu(string id);

        ISubCommandBars CreateSubCommandBars(IServiceContext serviceContext);

        void Update(bool force);
    }
}
