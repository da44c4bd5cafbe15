/*
 * Builds each piece of the platform's Windows Forms user interface on request. Every Create method
 * constructs a new object of the matching Windows Forms or Infragistics-backed class and returns
 * it through the platform interface, handing its arguments to that class's constructor. The only
 * state kept is the last main window made by CreateStudioWindowForm, and CreateContextMenu reads
 * it, so context menus can be made only once a main window exists. Nothing is cached: two calls
 * with the same arguments give two separate objects.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// The platform's user interface in Windows Forms over the Infragistics controls: the platform
    /// finds this factory by name and makes its windows, dialogs and command bar items with it.
    /// </summary>
    internal class WinFormsInternalUIFactory : InternalUIFactory
    {
        /// <summary>
        /// The main window made last, whose toolbars manager shows the context menus.
        /// </summary>
        private StudioWindowForm _mainForm;

        public override IStudioWindowForm CreateStudioWindowForm(IStudioWindow window)
        {
            // Each call replaces the stored form, so with more than one main window the context
            // menus made afterwards use the newest form.
            _mainForm = new StudioWindowForm(window);
            return _mainForm;
        }

        public override ICommandBarAction CreateCommandBarAction(IStudioWindow window, IAction action)
        {
            // A new wrapper is made on every call, so one action placed in two bars is wrapped
            // twice, once per bar item.
            return new IgCommandBarAction(window, action);
        }

        public override ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IStudioWindow window, IActionWithPopup action)
        {
            return new IgCommandBarActionWithPopup(window, action);
        }

        public override ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string id, IAction action, IEnumerable<IAction> subActions)
        {
            return new IgCommandBarActionMenu(window, id, action, subActions);
        }

        /// <summary>
        /// The CreateCommandBarMenu overloads differ only in how much they pass on. Each adds one
        /// argument (text, then icon, then toolTip, then size) and hands all of them, in the same
        /// order, to the IgCommandBarMenu constructor of the same shape.
        /// </summary>
        public override ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, IEnumerable<IAction> subActions)
        {
            return new IgCommandBarMenu(window, id, subActions);
        }

        public override ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, IEnumerable<IAction> subActions)
        {
            return new IgCommandBarMenu(window, id, text, subActions);
        }

        public override ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, Icon icon, IEnumerable<IAction> subActions)
        {
            return new IgCommandBarMenu(window, id, text, icon, subActions);
        }

        public override ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, string toolTip, Icon icon, IEnumerable<IAction> subActions)
        {
            return new IgCommandBarMenu(window, id, text, toolTip, icon, subActions);
        }

        public override ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, string toolTip, Icon icon, ActionSize size, IEnumerable<IAction> subActions)
        {
            return new IgCommandBarMenu(window, id, text, toolTip, icon, size, subActions);
        }

        public override ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(IStudioWindow window, string id, IEnumerable<IAction> actions)
        {
            // The actions sequence is passed on as the same reference; this method neither copies
            // nor enumerates it.
            return new IgCommandBarDynamicActionMenu(window, id, actions);
        }

        public override ICommandBarControl CreateCommandBarControl(string id, string name, Control control)
        {
            // The caller's control is handed over as it is, together with its id and name; no new
            // control is made here.
            return new IgCommandBarControl(id, name, control);
        }

        /// <summary>
        /// Labels, combo boxes, search combo boxes and separators are made from an id alone,
        /// without the window that the action-based items above take.
        /// </summary>
        public override ICommandBarLabel CreateCommandBarLabel(string id)
        {
            return new IgCommandBarLabel(id);
        }

        public override ICommandBarComboBox CreateCommandBarComboBox(string id)
        {
            return new IgCommandBarComboBox(id);
        }

        public override ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id)
        {
            return new IgCommandBarSearchComboBox(id);
        }

        public override ICommandBarSeparator CreateCommandBarSeparator(string id)
        {
            return new IgCommandBarSeparator(id);
        }

        public override IMenu CreateMenu(IStudioWindow window, string id, string text)
        {
            // Same as the overload with an icon, called with a null icon.
            return new IgMenu(window, id, text, null);
        }

        public override IMenu CreateMenu(IStudioWindow window, string id, string text, Icon icon)
        {
            return new IgMenu(window, id, text, icon);
        }

        public override ICommandBarPopupGallery CreateCommandBarPopupGallery(IStudioWindow window, string id, string text)
        {
            return new IgCommandBarPopupGallery(id, text, null);
        }

        public override ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text)
        {
            return new IgCommandBarPopupControlContainer(id, text);
        }

        public override ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text, Icon icon)
        {
            return new IgCommandBarPopupControlContainer(id, text, icon);
        }

        public override IRibbonTab CreateRibbonTab(IStudioWindow window, string id, string text)
        {
            return new IgRibbonTab(window, id, text);
        }

        public override IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text)
        {
            return new IgRibbonGroup(window, id, text);
        }

        public override IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction action)
        {
            return new IgRibbonGroup(window, id, text, action);
        }

        public override IContextMenu CreateContextMenu(string id, Control sourceControl, IServiceContext serviceContext)
        {
            // The window and toolbars manager come from the stored main form, not from
            // sourceControl. _mainForm is null until CreateStudioWindowForm has run, and a call
            // before then throws NullReferenceException.
            return new IgContextMenu(_mainForm.StudioWindow, id, _mainForm.ToolbarsManager, sourceControl, serviceContext);
        }

        /// <summary>
        /// This and the dialogs below are made with their parameterless constructors, one new
        /// instance per call.
        /// </summary>
        public override IDockingViewContentControl CreateDockingViewContentControl()
        {
            return new DockingViewContentControl();
        }

        public override IDockingViewContentControlEx CreateDockingViewContentControlEx()
        {
            return new DockingViewContentControlEx();
        }

        public override ISettingsDialogForm CreateSettingsDialogForm()
        {
            return new SettingsDialogForm();
        }

        public override ISettingsControlUI CreateSettingsControlUI()
        {
            return new SettingsUIControl();
        }

        public override ISettingsPage CreateBlankSettingsPage()
        {
            return new BlankSettingsPage();
        }

        public override IExceptionDialog CreateExceptionDialog()
        {
            return new ExceptionDialogWrapper();
        }

        public override IQuestionDialog CreateQuestionDialog()
        {
            return new QuestionDialog();
        }

        public override IAboutDialog CreateAboutDialog()
        {
            return new AboutDialog();
        }

        public override IPluginsDialog CreatePluginsDialog()
        {
            return new PluginsDialog();
        }

        public override IUserInterfaceLanguageDialog CreateUserInterfaceLanguageDialog()
        {
            return new UserInterfaceLanguageDialog();
        }

        public override ISelectViewPartDialog CreateSelectViewPartDialog(ViewPartReferenceCollection viewParts)
        {
            // The collection of view parts goes to the dialog's constructor as given.
            return new SelectViewPartDialog(viewParts);
        }

        public override IDialog CreateCustomizeRibbonDialog(IStudioWindow window, ActionOrigin origin)
        {
            // The window and the origin are both passed to the dialog unchanged.
            return new CustomizeRibbonDialog(window, origin);
        }

        public override IJobWizardPageControl CreateJobWizardPageControl()
        {
            // The job page and the summary page of the wizard are each a new control on every
            // call.
            return new JobWizardPageControl();
        }

        public override ISummaryWizardPageControl CreateSummaryWizardPageControl()
        {
            return new SummaryWizardPageControl();
        }
    }
}
