/*
 * Builds the WinForms side of the platform's user interface on request: settings dialogs and
 * controls, docking views, question and progress dialogs, ribbon tabs and groups, menus and
 * command bar items, wizard page controls and a few more dialogs. Each Create method constructs a
 * fresh object with new and hands it back behind its platform interface, so callers never see the
 * concrete WinForms or Infragistics type. The factory keeps no fields of its own; the only shared
 * objects it touches are the look-and-feel singleton and the global message and exception
 * services. No call order is required between the methods.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Common;
using Infragistics.Win.UltraWinTree;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.PluginLoader;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WinForms.Integration;
using Garletor.Desktop.Platform.WinForms.Plugins;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.WinForms
{
    /// <summary>
    /// The module registers this factory as a singleton under IInternalUIFactory, so one instance
    /// serves every request, which works because it holds no state of its own.
    /// </summary>
    class WinFormsUIFactory : IInternalUIFactory
    {
        /// <summary>
        /// Evaluated on each read, yet it returns the same shared instance that the module also
        /// registers for IApplicationLookAndFeel, so both routes reach one object.
        /// </summary>
        public IApplicationLookAndFeel ApplicationLookAndFeel => Garletor.Desktop.Platform.WinForms.ApplicationLookAndFeel.Instance;
        
        public ISettingsDialogForm CreateSettingsDialogForm()
        {
            return new SettingsDialogForm();
        }
        
        public ISettingsControlUI CreateSettingsControlUI()
        {
            // The message and exception services are read from GlobalServices at the moment of
            // creation, so they must be in place before the first settings control is built.
            return new SettingsUIControl(GlobalServices.MessageService, GlobalServices.ExceptionHandlingService);
        }
        
        public IDockingViewContentControl CreateDockingViewContentControl()
        {
            return new DockingViewContentControl();
        }
        
        public IDockingViewContentControlEx CreateDockingViewContentControlEx()
        {
            return new DockingViewContentControlEx();
        }
        
        public IQuestionDialog CreateQuestionDialog()
        {
            return new QuestionDialog();
        }
        
        public IJobProgressDialog CreateJobProgressDialog()
        {
            // The caller receives a wrapper object rather than a dialog form.
            return new JobProgressDialogWrapper();
        }
        
        public IMenu CreateMenu(IStudioWindow window, string id, string text, Icon icon = null)
        {
            return new IgMenu(window, id, text, icon);
        }
        
        public IRibbonTab CreateRibbonTab(IStudioWindow window, string id, string text)
        {
            return new IgRibbonTab(window, id, text);
        }
        
        public IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text)
        {
            return new IgRibbonGroup(window, id, text);
        }
        
        /// <summary>
        /// This overload ties the new group to a command bar action; the one above builds a group
        /// with no action.
        /// </summary>
        public IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction action)
        {
            return new IgRibbonGroup(window, id, text, action);
        }
        
        public ICommandBarAction CreateCommandBarAction(IStudioWindow window, IAction action)
        {
            return new IgCommandBarAction(window, action);
        }
        
        public ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(IStudioWindow window, string id, IAction[] actions)
        {
            return new IgCommandBarDynamicActionMenu(window, id, actions);
        }
        
        public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IStudioWindow window, IActionWithPopup action)
        {
            return new IgCommandBarActionWithPopup(window, action);
        }
        
        public ICommandBarControl CreateCommandBarControl(string id, string name, Control control)
        {
            return new IgCommandBarControl(id, name, control);
        }
        
        public ICommandBarLabel CreateCommandBarLabel(string id)
        {
            return new IgCommandBarLabel(id);
        }
        
        public ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id)
        {
            return new IgCommandBarSearchComboBox(id);
        }
        
        public ICommandBarComboBox CreateCommandBarComboBox(string id)
        {
            return new IgCommandBarComboBox(id);
        }
        
        public ICommandBarPopupGallery CreateCommandBarPopupGallery(IStudioWindow window, string id, string text)
        {
            // Forwards with a null icon, so a gallery made through this overload shows no icon;
            // both overloads end in the same constructor.
            return CreateCommandBarPopupGallery(window, id, text, null);
        }
        
        public ICommandBarPopupGallery CreateCommandBarPopupGallery(IStudioWindow window, string id, string text, Icon icon)
        {
            return new IgCommandBarPopupGallery(id, text, icon);
        }
        
        public ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text)
        {
            return new IgCommandBarPopupControlContainer(id, text);
        }
        
        public ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text, Icon icon)
        {
            return new IgCommandBarPopupControlContainer(id, text, icon);
        }
        
        public ICommandBarSeparator CreateCommandBarSeparator(string id)
        {
            return new IgCommandBarSeparator(id);
        }
        
        public IContextMenu CreateContextMenu(string id, Control sourceControl, IServiceContext serviceContext)
        {
            // serviceContext must not be null, since its Window is read twice: once as the menu's
            // window and once to look up that window's toolbars manager. The menu therefore joins
            // the manager of the window in the context, not one chosen by the caller.
            return new IgContextMenu(serviceContext.Window, id, IgToolbarsManagers.GetToolsbarsManager(serviceContext.Window), sourceControl, serviceContext);
        }
        
        public IJobWizardPageControl CreateJobWizardPageControl()
        {
            // Built with new here rather than taken from the module's transient registration, so
            // the container does not track or dispose this control.
            return new JobWizardPageControl();
        }
        
        public ISummaryWizardPageControl CreateSummaryWizardPageControl()
        {
            return new SummaryWizardPageControl();
        }
        
        public IUserInterfaceLanguageDialog CreateUserInterfaceLanguageDialog()
        {
            return new UserInterfaceLanguageDialog();
        }
        
        public ISelectViewPartDialog CreateSelectViewPartDialog(ViewPartReferenceCollection viewParts)
        {
            return new SelectViewPartDialog(viewParts);
        }
        
        public ISettingsPage CreateBlankSettingsPage()
        {
            return new BlankSettingsPage();
        }
        
        public IWinFormsDialog CreateCustomizeRibbonDialog(IStudioWindow window, ActionOrigin origin = ActionOrigin.All)
        {
            // When no origin is passed it defaults to ActionOrigin.All.
            return new CustomizeRibbonDialog(window, origin);
        }
    }
}
