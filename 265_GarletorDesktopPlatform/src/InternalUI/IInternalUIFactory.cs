/*
 * Declares the factory through which the platform gets its user interface pieces without tying
 * itself to a toolkit: command bar items, ribbon tabs and groups, menus and context menus, status
 * bar items, dialogs, settings pages and docking view content controls. Many of the command bar
 * methods take the IStudioWindow the piece is made for, and many pieces take an id string chosen
 * by the caller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// Makes the platform's user interface pieces (command bar items, menus, dialogs) in the UI toolkit
    /// the application uses; the Windows Forms user interface (300) implements it.
    /// </summary>
    public interface IInternalUIFactory
    {
        ISettingsDialogForm CreateSettingsDialogForm();

        ISettingsControlUI CreateSettingsControlUI();

        IJobProgressDialog CreateJobProgressDialog();

        IMenu CreateMenu(IStudioWindow window, string id, string text, Icon icon = null);

        IRibbonTab CreateRibbonTab(IStudioWindow window, string id, string text);

        IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text);

        /// <summary>
        /// This overload also gives the group a command bar action; the overload above makes a
        /// group with no action.
        /// </summary>
        IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction action);

        ICommandBarAction CreateCommandBarAction(IStudioWindow window, IAction action);

        ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string actionId, string[] actionIds);

        ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(IStudioWindow window, string id, string[] actions);

        ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, CommandBarMenuProperties properties);

        /// <summary>
        /// Takes a separate id besides actionId; the overload above has only actionId and the list
        /// of action ids.
        /// </summary>
        ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string id, string actionId, string[] actionIds);

        ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IStudioWindow window, IActionWithPopup action);

        /// <summary>
        /// Takes an already built Windows Forms control, so a caller can place its own control in a
        /// command bar.
        /// </summary>
        ICommandBarControl CreateCommandBarControl(string id, string name, Control control);

        ICommandBarLabel CreateCommandBarLabel(string id);

        ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id);

        ICommandBarPopupGallery CreateCommandBarPopupGallery(string id, string text);

        ICommandBarSeparator CreateCommandBarSeparator(string id);

        IContextMenu CreateContextMenu(IStudioWindow studioWindow, string id, Control sourceControl);

        IUserInterfaceLanguageDialog CreateUserInterfaceLanguageDialog(IHelpService helpService);

        Garletor.Desktop.Platform.CommandBars.ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text, System.Drawing.Icon icon);

        ISelectViewPartDialog CreateSelectViewPartDialog(IEnumerable<IViewPart> viewParts);

        ISettingsPage CreateBlankSettingsPage();

        /// <summary>
        /// Unlike the other dialog methods, returns the general IWinFormsDialog rather than an
        /// interface of its own.
        /// </summary>
        IWinFormsDialog CreateCustomizeRibbonDialog(IStudioWindow window, ICommandBarRegistry commandBarRegistry, IUserSettingsService userSettingsService, ActionOrigin origin);

        IStatusProgressBar CreateProgressBar(string id, string name);

        ICommandBarLabel CreateStatusBarLabel(string id);

        /// <summary>
        /// Like CreateCommandBarControl, this and CreateBackStageControlItem take a ready Windows
        /// Forms control along with an id and a name.
        /// </summary>
        ICommandBarControl CreateStatusBarCommnadControl(string id, string name, Control control);

        ICommandBarItem CreateBackStageControlItem(string id, string name, Control control);

        /// <summary>
        /// Returns a plain Windows Forms Control, not one of the platform's interfaces, so its
        /// caller depends on the toolkit here.
        /// </summary>
        Control CreateAccountMenuPageControl();

        /// <summary>
        /// The content control of a docking view.
        /// </summary>
        IDockingViewContentControl CreateDockingViewContentControl();

        /// <summary>
        /// The content control of a docking view whose side parts show in the explorer bar.
        /// </summary>
        IDockingViewContentControlEx CreateDockingViewContentControlEx();
    }
}
