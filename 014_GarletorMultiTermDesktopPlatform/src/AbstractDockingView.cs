using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Integration;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// An abstract implementation of <see cref="IDockingView"/>.
	/// </summary>
	public abstract class AbstractDockingView : AbstractViewWithParts, IDockingView
	{
		private class ShowViewPartAction : AbstractDynamicAction
		{
			private readonly AbstractDockingView _view;
			private readonly IViewPartReference _viewPartReference;

			public ShowViewPartAction(AbstractDockingView view, IViewPartReference viewPartReference)
				: base(viewPartReference.Id + Guid.NewGuid(), viewPartReference.Name)
			{
				_view = view;
				_viewPartReference = viewPartReference;
				ToolTipText = viewPartReference.Description;
				Icon = viewPartReference.Icon;
				Available = viewPartReference.Available;
				// Keeps the action's availability in step with the view part after construction,
				// not only at creation.
				_viewPartReference.AvailableChanged += ViewPartReference_AvailableChanged;
			}

			private void ViewPartReference_AvailableChanged(IViewPartReference viewPartReference)
			{
				Available = _viewPartReference.Available;
			}

			public override void Execute()
			{
				_view.ShowViewPart(_viewPartReference);
			}
		}

		private class SetActiveConfigurationAction : AbstractDynamicAction
		{
			private readonly AbstractDockingView _view;
			private readonly IDockingViewConfigurationReference _configuration;

			public SetActiveConfigurationAction(AbstractDockingView view, IDockingViewConfigurationReference configuration)
				: base(configuration.Id, configuration.Name)
			{
				_view = view;
				_configuration = configuration;
				ToolTipText = _configuration.Description;
				Style = ActionStyle.ToggleButton;
				// Every configuration action shares one group per view, so the toggle buttons
				// behave as a set with one checked entry.
				ActionGroup = view.ViewSite.ViewReference.Id + ".ActiveConfigurations";
			}

			public override void Execute()
			{
				_view.ActiveConfiguration = _configuration;
			}
		}

		private class ResetViewPartLayoutAction : AbstractDynamicAction
		{
			private readonly AbstractDockingView _view;

			public ResetViewPartLayoutAction(AbstractDockingView view)
				: base(view.ViewSite.ViewReference.Id + "_dockingviewresetviewpartlayout", StringResources.DockingViewResetViewPartLayoutAction_Text)
			{
				_view = view;
				Icon = ImageResources.ResetWindowLayout_Icon;
				ToolTipText = StringResources.DockingViewResetViewPartLayoutAction_ToolTip;
			}

			public override void Execute()
			{
				if (GlobalServices.MessageService.AskYesNoQuestion(_view.ViewSite.Window.NativeWindow, StringResources.DockingViewResetViewPartLayoutAction_Confirmation) == DialogResult.Yes)
				{
					_view.ResetViewPartLayout(false);
				}
			}
		}

		private Garletor.MultiTerm.Desktop.Platform.InternalUI.IDockingViewContentControl _control;
		private Dictionary<string, DockingViewPartDescriptor> _viewPartDescriptors;
		private readonly IList<IViewPartReference> _viewPartsHistory = new List<IViewPartReference>();
		private Dictionary<IViewPartReference, DockingViewPartLayoutInfo> _dockedViewPartLayoutInfoDictionary;
		private IDockingViewConfigurationReference _activeConfiguration;
		private DockingViewConfigurationCollection _configurations;
		private IMenu _configurationsMenu;
		private bool _showConfigurationsMenu = true;
		private DockingViewCenterMode _centerMode = DockingViewCenterMode.TabbedViewParts;

		private ViewPartReferenceCollection _lazyCenterViewParts;
		private ViewPartReferenceCollection _lazyDockedViewParts;
		private ViewPartReferenceCollection _lazyViewPartsHistory;
		private static DockingViewPartLayoutInfo CenteredViewPartLayout;

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractDockingView"/> class.
		/// </summary>
		protected AbstractDockingView()
		{
			// The layout used for non-plugin view parts always prefers the center area.
			CenteredViewPartLayout = new DockingViewPartLayoutInfo { PreferredLocation = DockedLocation.Center };
			// Created in the constructor because AddViewPart and RemoveViewPart touch this
			// dictionary, and they can run before LoadViewParts.
			_dockedViewPartLayoutInfoDictionary = new Dictionary<IViewPartReference, DockingViewPartLayoutInfo>();
		}

		/// <summary>
		/// Gets the list of center view parts.
		/// </summary>
		/// <remarks>
		/// <para>Each time this property is called, the list is recalculated from scratch, therefore it is not efficient to use this property repeatedly 
		/// inside a loop for example. Logic that needs the center view part list repeatedly should cache the value of this property in a local variable and
		/// reuse that variable instead.</para>
		/// <para>The same rules apply for the <see cref="IDockingView.DockedViewParts"/> property.</para>
		/// </remarks>
		public ViewPartReferenceCollection CenterViewParts
		{
			get { return _lazyCenterViewParts ?? (_lazyCenterViewParts = new ViewPartReferenceCollection(ViewPartsList.GetFilteredList(new ViewPartFilter(this, true)))); }
		}

		/// <summary>
		/// Gets the list of docked view parts.
		/// </summary>
		/// <remarks>
		/// <para>Each time this property is called, the list is recalculated from scratch, therefore it is not efficient to use this property repeatedly 
		/// inside a loop for example. Logic that needs the docked view part list repeatedly should cache the value of this property in a local variable and
		/// reuse that variable instead.</para>
		/// <para>The same rules apply for the <see cref="IDockingView.CenterViewParts"/> property.</para>
		/// </remarks>
		public ViewPartReferenceCollection DockedViewParts
		{
			get { return _lazyDockedViewParts ?? (_lazyDockedViewParts = new ViewPartReferenceCollection(ViewPartsList.GetFilteredList(new ViewPartFilter(this, false)))); }
		}

		/// <summary>
		/// Stores the state of the view.
		/// </summary>
		/// <param name="settings">The settings to store the state to.</param>
		public override void SaveState(ISettingsGroup settings)
		{
			base.SaveState(settings);
			_control.SaveState();
		}

		/// <summary>
		/// Loads all view parts registered with this view.
		/// </summary>
		protected override void LoadViewParts()
		{
			// suspend control updates temporarily to speed up the views part loading
			SuspendControlUpdates();

			IExtensionPoint viewPartExtensionPoint = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<ViewPartAttribute>();

			_viewPartDescriptors = new Dictionary<string, DockingViewPartDescriptor>();
			foreach (IExtension extension in viewPartExtensionPoint.Extensions)
			{
				if (ShouldAddViewPartExtension(extension))
				{
					DockingViewPartDescriptor descriptor = new DockingViewPartDescriptor(ViewSite.ViewReference.Id, extension);
					// The indexer overwrites, so a later extension with the same Id replaces the
					// descriptor. Both references are still added.
					_viewPartDescriptors[descriptor.Id] = descriptor;
					PluginViewPartReference viewPartReference = new PluginViewPartReference(this, descriptor);
					AddViewPartWithoutLayout(viewPartReference);
				}
			}

			foreach (IExtension extension in StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<Garletor.Desktop.IntegrationApi.Extensions.ViewPartAttribute>().Extensions)
			{
				if (ShouldAddViewPartExtension(extension))
				{
					IntegrationViewPartDescriptor descriptor = new IntegrationViewPartDescriptor(ViewSite.ViewReference.Id, extension);
					// Integration descriptors are keyed by Id, so an empty Id is rejected at load
					// time instead of failing at a later lookup.
					if (string.IsNullOrEmpty(descriptor.Id))
					{
						throw new Exception(string.Format(
							"The {0} of the {1} has a null or empty Id property.",
							typeof(ViewPartAttribute).Name,
							extension.ExtensionType));
					}
					_viewPartDescriptors[descriptor.Id] = descriptor;
					PluginViewPartReference viewPartReference = new IntegrationPluginViewPartReference(this, descriptor);
					AddViewPartWithoutLayout(viewPartReference);
				}
			}

			IExtensionPoint configurationsExtensionPoint = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<DockingViewConfigurationAttribute>();

			List<DockingViewConfigurationDescriptor> configurationDescriptorList = new List<DockingViewConfigurationDescriptor>();
			foreach (IExtension extension in configurationsExtensionPoint.Extensions)
			{
				// Only configurations whose target view matches this view are collected. Those
				// aimed at other views are ignored.
				if (((DockingViewConfigurationAttribute)extension.ExtensionAttribute).TargetViewId == ViewSite.ViewReference.Id)
				{
					configurationDescriptorList.Add(new DockingViewConfigurationDescriptor(extension));
				}
			}

			// Sorting happens before the collection is built, so index 0 below is the first
			// configuration in dependency order.
			TopologicalSort<DockingViewConfigurationDescriptor>.Sort(configurationDescriptorList);

			var configurationReferenceList = configurationDescriptorList.Select(configurationDescriptor => new DockingViewConfigurationReference(configurationDescriptor)).Cast<IDockingViewConfigurationReference>().ToList();

			_configurations = new DockingViewConfigurationCollection(configurationReferenceList);
			// The first sorted configuration becomes active. With none, null is used and every
			// docked part falls back to its default layout.
			UpdateActiveConfiguration(Configurations.Count > 0 ? Configurations[0] : null, true);

			// Updates resume before the ribbon and menus are built, because those read the
			// finished view part and configuration lists.
			ResumeControlUpdates();

			CreateRibbonGroups();
			CreateMenus();

			// The state is saved before entering full screen and restored after leaving it.
			ViewSite.Window.FullScreenModeChanging += Window_FullScreenModeChanging;
			ViewSite.Window.FullScreenModeChanged += Window_FullScreenModeChanged;
		}

		private void CreateMenus()
		{
			var menu = ViewSite.CommandBars.Menu;
			IMenu viewMenu = menu.FindMenuByPath("view");

			viewMenu.InsertAfter("views_separator", viewMenu.CreateCommandBarSeparator("dockingviewparts_separator"));
		}

		private void CreateRibbonGroups()
		{
			IRibbonTab viewRibbonTab = ViewSite.CommandBars.Ribbon.FindRibbonTabByPath("viewRibbon");

			CreateInformationGroup(viewRibbonTab);
			CreateActionsGroup(viewRibbonTab);
			CreateUserIntefaceGroup(viewRibbonTab);
		}

		private void CreateUserIntefaceGroup(IRibbonTab viewRibbonTab)
		{
			IRibbonGroup userInterfaceGroup = viewRibbonTab.FindRibbonGroupByPath("userInterfaceRibbonGroup");
			// Availability is decided once, from the view parts present at this point.
			ResetViewPartLayoutAction resetViewPartLayoutAction = new ResetViewPartLayoutAction(this) { Available = ViewParts.Count > 0 };
			ViewSite.Window.ActionService.RegisterDynamicAction(resetViewPartLayoutAction);
			userInterfaceGroup.Add(resetViewPartLayoutAction.Id);
		}

		private void CreateActionsGroup(IRibbonTab viewRibbonTab)
		{
			IRibbonGroup actionsGroup = viewRibbonTab.CreateRibbonGroup("actionsRibbonGroup", StringResources.ActionsRibbonGroup);
			_configurationsMenu = actionsGroup.CreateMenu(CreateViewSpecificId("dockingviewconfigurations_menu"), StringResources.ViewMenu_DockingViewConfigurationsMenu);
			foreach (IDockingViewConfigurationReference configurationReference in Configurations)
			{
				_configurationsMenu.Add(new SetActiveConfigurationAction(this, configurationReference));
			}
			// The menu is shown only when at least one configuration exists and the menu is
			// enabled.
			_configurationsMenu.Visible = Configurations.Count > 0 && ShowConfigurationsMenu;
			actionsGroup.Add(_configurationsMenu);
			viewRibbonTab.Add(actionsGroup);
			// Checks the toggle button of the configuration chosen during loading.
			UpdateConfigurationsMenu();
		}

		private void CreateInformationGroup(IRibbonTab viewRibbonTab)
		{
			var informationRibbonGroup = viewRibbonTab.CreateRibbonGroup("informationRibbonGroup", StringResources.InformationRibbonGroup);

			// add first level view part buttons
			foreach (IViewPartReference viewPartReference in DockedViewParts)
			{
				// The notifications part never gets a button in the information group.
				if(!ExcludeViewPartFromInformationRibbonGroup(viewPartReference))
					informationRibbonGroup.Add(new ShowViewPartAction(this, viewPartReference));
			}

			// Placed right after the user interface group, which must already exist on the tab.
			viewRibbonTab.InsertAfter("userInterfaceRibbonGroup", informationRibbonGroup);
		}

		private static bool ExcludeViewPartFromInformationRibbonGroup(IViewPartReference viewPartReference)
		{
			return viewPartReference.Id.Equals("NotificationsViewPart");
		}

		private string CreateViewSpecificId(string id)
		{
			return ViewSite.ViewReference.Id + "_" + id;
		}

		/// <summary>
		/// Gets or sets the active <see cref="DockingViewConfiguration"/>.
		/// </summary>
		public IDockingViewConfigurationReference ActiveConfiguration
		{
			get { return _activeConfiguration; }
			set
			{
				// Reference equality: assigning the current configuration again does nothing, so
				// no state is saved or reloaded.
				if (!ReferenceEquals(_activeConfiguration, value))
				{
					UpdateActiveConfiguration(value, true);
				}
			}
		}

		/// <summary>
		/// Raised when the active configuration is changing to another configuration
		/// </summary>
		public event EventHandler<CancelEventArgs> ActiveConfigurationUpdating;

		private void UpdateActiveConfiguration(IDockingViewConfigurationReference configuration, bool manageState)
		{
			SuspendControlUpdates();

			// Saves the outgoing configuration's layout before switching, so it is restored when
			// that configuration is picked again.
			if (manageState && _control != null) // save the state of the old configuration
				_control.SaveState();

			// The field is assigned before the event, so handlers see the new configuration.
			IDockingViewConfigurationReference previousConfiguration = _activeConfiguration;
			_activeConfiguration = configuration;
			// When a handler cancels, updates resume and the layout below is not rebuilt.
			if (!ActiveConfigurationUpdating.RaiseCancelable(this))
			{
				_activeConfiguration = previousConfiguration;
				ResumeControlUpdates();
				return;
			}

			// Cleared so that layout from the previous configuration cannot leak into the new one.
			_dockedViewPartLayoutInfoDictionary.Clear();

			if (_control != null)
				_control.Settings = GetConfigurationSettings(_activeConfiguration);

			if (_activeConfiguration != null)
			{
				_activeConfiguration.Configuration.UpdateLayout(this);
			}
			else
			{
				foreach (IViewPartReference reference in DockedViewParts)
				{
					// The indexer in GetDefaultLayoutInfo throws if a docked part has no
					// descriptor.
					SetLayoutInfo(reference, GetDefaultLayoutInfo(reference));
				}
			}

			UpdateConfigurationsMenu();

			// Every docked part must have an entry in the layout dictionary here, or the indexer
			// inside throws.
			var viewPartReferenceLazyList = GetOrderedViewPartReferenceWithLayoutInfoList();
			foreach (ViewPartReferenceWithLayoutInfo viewPartReference in viewPartReferenceLazyList)
			{
				// Removing and re-adding moves each part to the end, so the list ends up in the
				// sorted order.
				ViewPartsList.Remove(viewPartReference.ViewPartReference);
				ViewPartsList.Add(viewPartReference.ViewPartReference);
			}

			ResumeControlUpdates();
		}

		private IEnumerable<ViewPartReferenceWithLayoutInfo> GetOrderedViewPartReferenceWithLayoutInfoList()
		{
			//topologically sort the non integration view parts, since views parts can be dependent on other view parts
			List<ViewPartReferenceWithLayoutInfo> viewPartReferenceList = DockedViewParts.Where(vr => !vr.IsIntegration()).Select(r => new ViewPartReferenceWithLayoutInfo(r, _dockedViewPartLayoutInfoDictionary[r])).ToList();
			TopologicalSort<ViewPartReferenceWithLayoutInfo>.Sort(viewPartReferenceList);

			//the integration view parts will not be sorted topologically, they will just be sorted based on the ZIndex
			List<ViewPartReferenceWithLayoutInfo> integrationPartReferenceList = DockedViewParts.Where(viewPartReference => viewPartReference.IsIntegration()).OrderByDescending(integrationViewPartReference => ((IntegrationPluginViewPartReference)integrationViewPartReference).ZIndex).Select(r => new ViewPartReferenceWithLayoutInfo(r, _dockedViewPartLayoutInfoDictionary[r])).ToList();
			//insert the integration view parts next to each other in the sorted result
			for (int i = 1; i < integrationPartReferenceList.Count; i++)
			{
				ViewPartReferenceWithLayoutInfo previousViewPart = integrationPartReferenceList[i - 1];
				ViewPartReferenceWithLayoutInfo currentViewPart = integrationPartReferenceList[i];
				currentViewPart.InsertAfter = previousViewPart.Id;
				// InsertBefore is cleared so the chain alone decides position.
				currentViewPart.InsertBefore = string.Empty;
			}

			// Must run before AddRange, while the two lists are still separate.
			ConnectIntegrationViewParts(viewPartReferenceList, integrationPartReferenceList);

			viewPartReferenceList.AddRange(integrationPartReferenceList);

			return viewPartReferenceList;
		}

		//connect the topological sorted view part list, with the integrations view parts since integration view parts are not sorted topologically
		private static void ConnectIntegrationViewParts(IEnumerable<ViewPartReferenceWithLayoutInfo> viewPartsWithLayoutInfo, IEnumerable<ViewPartReferenceWithLayoutInfo> integrationViewPartsWithLayoutInfo)
		{
			//sort view parts by location
			var viewPartsPerLocation = viewPartsWithLayoutInfo.GroupBy(v => v.LayoutInfo.PreferredLocation);
			// Groups are keyed by PreferredLocation, so a part is only linked to parts in the same
			// dock area.
			var integrationViewPartsPerLocation = integrationViewPartsWithLayoutInfo.GroupBy(v => v.LayoutInfo.PreferredLocation);

			//if there are some view parts left in the integrationViewPartList
			if (integrationViewPartsPerLocation.Any())
			{
				//connect the remaining view parts
				foreach (var viewPart in viewPartsPerLocation)
				{
					//take the last one of the viewPart in a particular location
					var lastViewPart = viewPart.LastOrDefault();
					// A location with no non-integration part is skipped. Its integration parts
					// then keep only the chain built earlier.
					if (lastViewPart != null)
					{
						//take the first one of the remaining view part based of the location
						var firstIntegrationViewPart = integrationViewPartsPerLocation.FirstOrDefault(v => v.Key == viewPart.Key);
						if (firstIntegrationViewPart != null)
						{
							if (firstIntegrationViewPart.Any())
							{
								var integrationViewPart = firstIntegrationViewPart.FirstOrDefault();
								if (integrationViewPart != null)
								{
									// Only the first integration part of a location is attached
									// after the last sorted part of that location. The rest follow
									// it through the chain.
									integrationViewPart.InsertAfter = lastViewPart.Id;
								}
							}
						}
					}
				}
			}
		}

		private ISettingsGroup GetConfigurationSettings(IDockingViewConfigurationReference configuration)
		{
			if (configuration != null)
				return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(ViewSite.ViewReference.Id + ".Configurations." + configuration.Id);
			
			// All states with no active configuration share one group.
			return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(ViewSite.ViewReference.Id + ".NoConfiguration");
		}


		private void UpdateConfigurationsMenu()
		{
			if (_configurationsMenu != null && _activeConfiguration != null)
			{
				((ICommandBarAction)_configurationsMenu[_activeConfiguration.Id]).Action.Checked = true;
			}
		}


		/// <summary>
		/// Gets the active <see cref="DockingViewConfigurationCollection"/>.
		/// </summary>
		public DockingViewConfigurationCollection Configurations
		{
			get { return _configurations; }
		}

		/// <summary>
		/// Gets or sets the show configurations menu.
		/// </summary>
		public bool ShowConfigurationsMenu
		{
			get { return _showConfigurationsMenu; }
			set
			{
				_showConfigurationsMenu = value;
				if (_configurationsMenu != null)
				{
					_configurationsMenu.Visible = _showConfigurationsMenu;
					// The parent bar is refreshed so the visibility change is shown.
					_configurationsMenu.Parent.UpdateCommandBar(false);
				}
			}
		}


		/// <summary>
		/// Gets or sets the center mode of the <see cref="DockingView"/>. The center mode can only be set before the view is initialized.
		/// </summary>
		/// <value>The center mode.</value>
		/// <exception cref="InvalidOperationException"><see cref="DockingView"/> is initialized and you try to set the center mode.</exception>
		public DockingViewCenterMode CenterMode
		{
			get { return _centerMode; }
			set
			{
				// A non-null control means CreateControl has already run.
				if (_control != null)
				{
					throw new InvalidOperationException("You cannot change the center mode after the view has been initialized.");
				}
				_centerMode = value;
			}
		}

		/// <summary>
		/// Adjust the layout of the DockingView to the DefaultLayout.
		/// </summary>
		/// <param name="activeConfigurationOnly">True if layout should only reset the current configuration</param>
		public void ResetViewPartLayout(bool activeConfigurationOnly)
		{
			if (activeConfigurationOnly)
			{
				ISettingsGroup settings = GetConfigurationSettings(ActiveConfiguration);
				// Only the active configuration's group is reset. Other stored layouts stay.
				settings.Reset();
			}
			else
			{
				foreach (IDockingViewConfigurationReference configuration in Configurations)
				{
					ISettingsGroup settings = GetConfigurationSettings(configuration);
					settings.Reset();
				}

				ISettingsGroup nonConfigurationSettings = GetConfigurationSettings(null);
				// The no-configuration group is reset too, since it is stored separately from
				// every configuration.
				nonConfigurationSettings.Reset();
			}

			// Passing false skips saving the current state, which would otherwise write the old
			// layout back over the reset.
			UpdateActiveConfiguration(ActiveConfiguration, false);
		}

		/// <summary>
		/// Creates a toolbar manager for the specified view part reference.
		/// </summary>
		/// <param name="viewPartReference">The view part reference.</param>
		/// <returns></returns>
		/// <remarks>If the specified <paramref name="viewPartReference"/> contains toolbar definitions, a
		/// <see cref="IToolBarManager"/> will be created for the specified view part reference and its controls will be added
		/// to the specified parent control container. Otherwise this method returns <b>null</b>.</remarks>
		public override IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference)
		{
			// Requires CreateControl to have run, because the control is dereferenced here.
			return _control.CreateViewPartToolBarManager(viewPartReference);
		}

		/// <summary>
		/// Gets layout information for the view part if associated with this view 
		/// </summary>
		/// <param name="viewPartReference">The view part reference.</param>
		/// <returns></returns>
		public DockingViewPartLayoutInfo GetLayoutInfo(IViewPartReference viewPartReference)
		{
			if (viewPartReference is PluginViewPartReference)
			{
				DockingViewPartLayoutInfo layout;
				// Lookup order: layout set for the current configuration, then the descriptor
				// default, then a hidden bottom tab 200 high.
				if (_dockedViewPartLayoutInfoDictionary.TryGetValue(viewPartReference, out layout))
					return layout;

				DockingViewPartDescriptor descriptor;
				if (_viewPartDescriptors.TryGetValue(viewPartReference.Id, out descriptor) && descriptor.DefaultLayout != null)
					return descriptor.DefaultLayout;

				return new DockingViewPartLayoutInfo
						   {
							   Visible = false,
							   Pinned = true,
							   PreferredGroupStyle = DockingGroupStyle.Tab,
							   PreferredLocation = DockedLocation.Bottom,
							   PreferredHeight = 200
						   };
			}
			// Non-plugin parts are always treated as center parts.
			return CenteredViewPartLayout;
		}

		/// <summary>
		/// Gets the default layout info for the view part reference
		/// </summary>
		public DockingViewPartLayoutInfo GetDefaultLayoutInfo(IViewPartReference viewPartReference)
		{
			// Throws KeyNotFoundException for a part without a descriptor. May return null if the
			// descriptor has no default layout.
			var descriptor = _viewPartDescriptors[viewPartReference.Id];

			return descriptor.DefaultLayout;
		}

		/// <summary>
		/// Gets the layout for the active configuration extension by Id
		/// </summary>
		public DockingViewPartLayoutInfo GetActiveConfigurationLayoutExtension(IViewPartReference viewPartReference)
		{
			// Returns null when there is no active configuration or no descriptor.
			if (ActiveConfiguration == null)
				return null;

			DockingViewPartDescriptor descriptor;
			if (_viewPartDescriptors.TryGetValue(viewPartReference.Id, out descriptor))
				return descriptor.GetConfigurationSpecificLayout(ActiveConfiguration.Id);

			return null;
		}

		/// <summary>
		/// Adjusts the layout information for the specified view part.
		/// </summary>
		/// <param name="viewPartReference">The view part reference.</param>
		/// <param name="layoutInfo">The layout info.</param>
		public void SetLayoutInfo(IViewPartReference viewPartReference, DockingViewPartLayoutInfo layoutInfo)
		{
			_dockedViewPartLayoutInfoDictionary[viewPartReference] = layoutInfo;
		}

		/// <summary>
		/// Gets the <see cref="DockingViewPartToolBarLocation"/> value for the specified view part.
		/// </summary>
		/// <param name="viewPartReference">The view part reference.</param>
		public DockingViewPartToolBarLocation GetViewPartToolBarLocation(IViewPartReference viewPartReference)
		{
			DockingViewPartDescriptor descriptor;
			if (_viewPartDescriptors.TryGetValue(viewPartReference.Id, out descriptor))
				return descriptor.ToolBarLocation;

			return DockingViewPartToolBarLocation.MainToolBarArea;
		}

		/// <summary>
		/// Adds the specified view part.
		/// </summary>
		/// <param name="viewPartReference">The view part reference.</param>
		public override void AddViewPart(IViewPartReference viewPartReference)
		{
			// Parts added through this public method always go to the center. Plugin parts are
			// added without layout, and their layout comes from GetLayoutInfo.
			DockingViewPartLayoutInfo layoutInfo = new DockingViewPartLayoutInfo { PreferredLocation = DockedLocation.Center };
			_dockedViewPartLayoutInfoDictionary[viewPartReference] = layoutInfo;

			base.AddViewPart(viewPartReference);
		}

		internal void AddViewPart(DockingViewPartDescriptor descriptor)
		{
			// Replaces any existing descriptor with the same Id.
			_viewPartDescriptors[descriptor.Id] = descriptor;
			PluginViewPartReference viewPartReference = new PluginViewPartReference(this, descriptor);
			AddViewPartWithoutLayout(viewPartReference);
		}

		private void AddViewPartWithoutLayout(IViewPartReference viewPartReference)
		{
			base.AddViewPart(viewPartReference);
		}

		/// <summary>
		/// Removes the specified view part.
		/// </summary>
		/// <param name="viewPartReference">The view part reference.</param>
		public override void RemoveViewPart(IViewPartReference viewPartReference)
		{
			base.RemoveViewPart(viewPartReference);
			_dockedViewPartLayoutInfoDictionary.Remove(viewPartReference);
		}

		internal override IViewWithPartsContentControl CreateControl()
		{
			_control = CreateDockingViewContentControl();
			return _control;
		}

		internal virtual IDockingViewContentControl CreateDockingViewContentControl()
		{
			return InternalUIFactory.Instance.CreateDockingViewContentControl();
		}

		/// <summary>
		/// Performs view-specific initialization.
		/// </summary>
		/// <remarks>
		/// This is the initialization routine for the main view control and should never be called by a View Part.
		/// Initialization of a View Part is carried out in the <see
		/// cref="IViewPart.Initialize"/> method. Derived classes should override this method instead of <b>Initialize</b> to perform
		/// initialization.
		/// </remarks>
		protected override void OnInitControl()
		{
			// Settings must be set before base initialization, which can load the control's state.
			_control.Settings = GetConfigurationSettings(_activeConfiguration);
			base.OnInitControl();
		}

		private void Window_FullScreenModeChanging(object sender, EventArgs e)
		{
			// Saves only when switching into full screen, so the saved layout is the normal one.
			if (!ViewSite.Window.FullScreenMode)
			{
				_control.SaveState();
			}
		}

		private void Window_FullScreenModeChanged(object sender, EventArgs e)
		{
			if (ViewSite.Window.FullScreenMode)
			{
				// Unpins everything while in full screen.
				_control.UnpinAll();
			}
			else
			{
				// Restores the layout saved on entry.
				_control.LoadState();
			}
		}

		/// <summary>
		/// Called after a view part has been added.
		/// </summary>
		/// <param name="viewPartReference">The view part reference that is added.</param>
		/// <remarks>
		/// Derived classes should override this method to perform logic after a view part has been added e.g. to subscribe to 
		/// events after a specific view part has been added.
		/// </remarks>
		protected override void OnViewPartAdded(IViewPartReference viewPartReference)
		{
			base.OnViewPartAdded(viewPartReference);
			AddToViewPartsHistory(viewPartReference);
		}


		/// <summary>
		/// Called after a view part has been activated.
		/// </summary>
		/// <param name="viewPartReference">An instance of <see cref="IViewPartReference"/> containing information for the view
		/// part that has been activated.</param>
		/// <remarks>
		/// Derived classes should override this method to perform logic after a view part has been activated e.g. to subscribe to
		/// events after a specific view part has been activated.
		/// </remarks>
		protected override void OnViewPartActivated(IViewPartReference viewPartReference)
		{
			base.OnViewPartActivated(viewPartReference);
			AddToViewPartsHistory(viewPartReference);
		}

		/// <summary>
		/// Called after a view part has been removed.
		/// </summary>
		/// <param name="viewPartReference">The view part reference that has been removed.</param>
		/// <remarks>
		/// Derived classes should override this method to perform logic after a view part has been removed.
		/// </remarks>
		protected override void OnViewPartRemoved(IViewPartReference viewPartReference)
		{
			base.OnViewPartRemoved(viewPartReference);
			RemoveViewPartsHistory(viewPartReference);
		}


		private void AddToViewPartsHistory(IViewPartReference viewPartReference)
		{
			// Moves an existing entry to the front, so the history holds no duplicates and starts
			// with the most recent part.
			if (_viewPartsHistory.Contains(viewPartReference))
			{
				_viewPartsHistory.Remove(viewPartReference);
			}
			_viewPartsHistory.Insert(0, viewPartReference);
		}

		private void RemoveViewPartsHistory(IViewPartReference viewPartReference)
		{
			_viewPartsHistory.Remove(viewPartReference);
		}


		/// <summary>
		/// Gets a read-only collection of ViewPartReference objects for all the view parts in the history list, in the order in which they were shown.
		/// </summary>
		public ViewPartReferenceCollection ViewPartsHistory
		{
			get
			{
				return _lazyViewPartsHistory ?? (_lazyViewPartsHistory = new ViewPartReferenceCollection(_viewPartsHistory));
			}
		}

		/// <summary>
		/// Gets a read-only collection of ViewPartReference objects for all currently visible view parts in the history list, in the order in which they were shown.
		/// </summary>
		public ViewPartReferenceCollection GetVisibleViewPartsHistory()
		{
			// Without a control the result is empty.
			IList<IViewPartReference> visibleViewPartsHistory = _control != null ? ViewPartsHistory.Where(p => _control.IsVisible(p)).ToList() : new List<IViewPartReference>();
			return new ViewPartReferenceCollection(visibleViewPartsHistory);
		}

		/// <summary>
		/// Select a specific view part in the view. This will make the view part visible (if it isn't already),
		/// and focus the first focusable control in that control hierarchy.
		/// </summary>
		/// <returns>True if the view part is selected, False if control hierarchy has no focusable control. This happens e.g. if the passed in
		/// view part is a container for other user controls that are not loaded initially.</returns>
		public virtual bool SelectViewPart(IViewPartReference viewPartReference)
		{
			bool result = false;
			
			// Returns false when the part, its view part or its control is null.
			if (viewPartReference != null && viewPartReference.ViewPart != null && viewPartReference.ViewPart.GetControl() != null)
			{
				result = SelectControl(viewPartReference.ViewPart.GetControl());
			}
			return result;
		}

		/// <summary>
		/// Select a control and children controls - is it visible/has focus
		/// </summary>
		protected virtual bool SelectControl(Control control)
		{
			// Selects the first selectable leaf depth-first. Any stops at the first success. A
			// container control is never selected itself.
			if (control.Controls.Count == 0 && CanSelectControl(control))
			{
				control.Select();
				return true;
			}

			return control.Controls.Cast<Control>().Any(SelectControl);
		}

		/// <summary>
		/// Determine if a control can be selected
		/// </summary>
		protected virtual bool CanSelectControl(Control control)
		{
			return control.CanSelect;
		}

		private class ViewPartReferenceWithLayoutInfo : ITopologicalSortable
		{
			public ViewPartReferenceWithLayoutInfo(IViewPartReference viewPartReference, DockingViewPartLayoutInfo layoutInfo)
			{
				ViewPartReference = viewPartReference;
				LayoutInfo = layoutInfo;
			}

			#region Properties

			public IViewPartReference ViewPartReference { get; private set; }

			public DockingViewPartLayoutInfo LayoutInfo { get; private set; }

			#endregion

			#region ITopologicalSortable implementation

			public string Id
			{
				get { return ViewPartReference.Id; }
			}

			public string InsertBefore
			{
				get { return LayoutInfo.InsertBefore; }
				set { LayoutInfo.InsertBefore = value; }
			}

			public string InsertAfter
			{
				get { return LayoutInfo.InsertAfter; }
				set { LayoutInfo.InsertAfter = value; }
			}

			public int Priority
			{
				// Center and bottom parts get priority 1, all other locations 0, and this feeds
				// the topological sort.
				get { return (LayoutInfo.PreferredLocation == DockedLocation.Center || LayoutInfo.PreferredLocation == DockedLocation.Bottom) ? 1 : 0; }
			}

			#endregion
		}

		private class ViewPartFilter : IListFilter<IViewPartReference>
		{
			private readonly AbstractDockingView _view;
			private readonly bool _centerViewParts;

			public ViewPartFilter(AbstractDockingView view, bool centerViewParts)
			{
				_view = view;
				_centerViewParts = centerViewParts;
			}

			public bool ShouldInclude(IViewPartReference item)
			{
				bool isCenterViewPart = IsCenterViewPart(item);
				return _centerViewParts ? isCenterViewPart : !isCenterViewPart;
			}

			private bool IsCenterViewPart(IViewPartReference item)
			{
				DockingViewPartLayoutInfo layoutInfo = _view.GetLayoutInfo(item);
				// A null layout counts as docked.
				return layoutInfo != null && layoutInfo.PreferredLocation == DockedLocation.Center;
			}
		}
	}
}
