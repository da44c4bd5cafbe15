/*
 * Holds one process-wide factory, reached through Instance, for the platform's main window form,
 * command bar items, menus, ribbon parts, dialogs, settings UI and wizard page controls. On a read
 * while nothing is set, Instance loads the Windows Forms factory type by its assembly-qualified
 * name and builds it by reflection. A host can set Instance beforehand to supply another subclass.
 * Every creation method is abstract, so what each one returns is decided by the concrete subclass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
	/// <summary>
	/// Makes the platform's own windows, dialogs and command bar items. The platform holds no user
	/// interface toolkit itself: the implementation is the Windows Forms assembly's factory, found by
	/// name beside this assembly when it is first needed (or set by the host).
	/// </summary>
	internal abstract class InternalUIFactory
	{
		/// <summary>
		/// The Windows Forms implementation, in Garletor.MultiTerm.Desktop.Platform.WinForms.
		/// </summary>
		internal const string WinFormsFactoryTypeName =
			"Garletor.MultiTerm.Desktop.Platform.WinForms.WinFormsInternalUIFactory, Garletor.MultiTerm.Desktop.Platform.WinForms";

		/// <summary>
		/// Shared by the whole process; null until the first read or an explicit set.
		/// </summary>
		private static InternalUIFactory _instance;

		public static InternalUIFactory Instance
		{
			get
			{
				// Only a read with no factory stored does the reflection work; later reads return
				// the stored object.
				if (_instance == null)
				{
					// With throwOnError set to true, a missing assembly or type fails here with an
					// exception instead of returning null.
					Type type = Type.GetType(WinFormsFactoryTypeName, true);
					// Passing true lets a non-public parameterless constructor be used. The cast
					// throws if the loaded type does not derive from InternalUIFactory.
					_instance = (InternalUIFactory)Activator.CreateInstance(type, true);
				}

				return _instance;
			}
			// Lets a host supply its own factory before first use. Setting null makes the next
			// read load the Windows Forms factory by name again.
			set { _instance = value; }
		}

		public abstract IStudioWindowForm CreateStudioWindowForm(IStudioWindow window);

		public abstract ICommandBarAction CreateCommandBarAction(IStudioWindow window, IAction action);

		public abstract ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IStudioWindow window, IActionWithPopup action);

		/// <summary>
		/// Unlike the CreateCommandBarMenu overloads, this one takes an action of its own alongside
		/// the sub-actions.
		/// </summary>
		public abstract ICommandBarActionMenu CreateCommandBarActionMenu(IStudioWindow window, string id, IAction action, IEnumerable<IAction> subActions);

		public abstract ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, IEnumerable<IAction> subActions);

		public abstract ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, IEnumerable<IAction> subActions);

		public abstract ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, Icon icon, IEnumerable<IAction> subActions);

		public abstract ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, string toolTip, Icon icon, IEnumerable<IAction> subActions);

		public abstract ICommandBarMenu CreateCommandBarMenu(IStudioWindow window, string id, string text, string toolTip, Icon icon, ActionSize size, IEnumerable<IAction> subActions);

		public abstract ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(IStudioWindow window, string id, IEnumerable<IAction> actions);

		/// <summary>
		/// The creators for wrapped controls, labels, combo boxes and separators take no window,
		/// only an id (plus a name and the control when wrapping one).
		/// </summary>
		public abstract ICommandBarControl CreateCommandBarControl(string id, string name, Control control);

		public abstract ICommandBarLabel CreateCommandBarLabel(string id);

		public abstract ICommandBarComboBox CreateCommandBarComboBox(string id);

		public abstract ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id);

		public abstract ICommandBarSeparator CreateCommandBarSeparator(string id);

		public abstract IMenu CreateMenu(IStudioWindow window, string id, string text);

		public abstract IMenu CreateMenu(IStudioWindow window, string id, string text, Icon icon);

		public abstract ICommandBarPopupGallery CreateCommandBarPopupGallery(IStudioWindow window, string id, string text);

		public abstract ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text);

		public abstract ICommandBarPopupControlContainer CreatePopupControlContainer(IStudioWindow window, string id, string text, Icon icon);

		public abstract IRibbonTab CreateRibbonTab(IStudioWindow window, string id, string text);

		public abstract IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text);

		public abstract IRibbonGroup CreateRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction action);

		/// <summary>
		/// A context menu is bound to the control it belongs to and to a service context, not to a
		/// window.
		/// </summary>
		public abstract IContextMenu CreateContextMenu(string id, Control sourceControl, IServiceContext serviceContext);

		public abstract IDockingViewContentControl CreateDockingViewContentControl();

		public abstract IDockingViewContentControlEx CreateDockingViewContentControlEx();

		/// <summary>
		/// The settings UI, dialog and wizard page creators take no window either; the customize
		/// ribbon dialog is the one that does.
		/// </summary>
		public abstract ISettingsDialogForm CreateSettingsDialogForm();

		public abstract ISettingsControlUI CreateSettingsControlUI();

		public abstract ISettingsPage CreateBlankSettingsPage();

		public abstract IExceptionDialog CreateExceptionDialog();

		public abstract IQuestionDialog CreateQuestionDialog();

		public abstract IAboutDialog CreateAboutDialog();

		public abstract IPluginsDialog CreatePluginsDialog();

		public abstract IUserInterfaceLanguageDialog CreateUserInterfaceLanguageDialog();

		public abstract ISelectViewPartDialog CreateSelectViewPartDialog(ViewPartReferenceCollection viewParts);

		public abstract IDialog CreateCustomizeRibbonDialog(IStudioWindow window, ActionOrigin origin);

		public abstract IJobWizardPageControl CreateJobWizardPageControl();

		public abstract ISummaryWizardPageControl CreateSummaryWizardPageControl();
	}
}
