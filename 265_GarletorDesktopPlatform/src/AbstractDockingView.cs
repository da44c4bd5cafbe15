using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// A view whose parts are docked around a centre area. The parts registered for the view
	/// (<see cref="IViewPartRegistryOperator"/>) are placed by their metadata's layouts, which a
	/// docking view configuration of the view can change; the layout of each configuration is kept
	/// in the user settings.
	/// </summary>
	public abstract class AbstractDockingView : AbstractViewWithParts, IDockingView
	{
		private readonly ILogger _log;
		private readonly IEventAggregator _eventAggregator;
		private IDockingViewContentControl _control;
		private readonly Dictionary<IViewPartReference, DockingViewPartLayoutInfo> _layoutInfos = new Dictionary<IViewPartReference, DockingViewPartLayoutInfo>();
		private readonly Dictionary<IViewPartReference, IViewPartMetadata> _metadata = new Dictionary<IViewPartReference, IViewPartMetadata>();
		private readonly IList<IViewPartReference> _viewPartsHistory = new List<IViewPartReference>();
		private IDockingViewConfigurationReference _activeConfiguration;
		private DockingViewConfigurationCollection _configurations = new DockingViewConfigurationCollection(new List<IDockingViewConfigurationReference>());
		private bool _showConfigurationsMenu = true;
		private DockingViewCenterMode _centerMode = DockingViewCenterMode.TabbedViewParts;
		private IStudioWindow _studioWindow;

		protected AbstractDockingView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
		{
			_log = loggerFactory?.CreateLogger(GetType().Name);
			_studioWindow = studioWindow;
			_eventAggregator = eventAggregator;
		}

		protected AbstractDockingView(ILoggerFactory loggerFactory, IFeatureToggleService featureToggleService)
			: this(loggerFactory, null, null)
		{
			FeatureToggleService = featureToggleService;
		}

		protected IFeatureToggleService FeatureToggleService { get; }

		private IStudioWindow Window => _studioWindow ?? (_studioWindow = ViewSite.Window);

		public ViewPartReferenceCollection CenterViewParts => new ViewPartReferenceCollection(ViewPartsList.Where(IsCenterViewPart).ToList());

		public ViewPartReferenceCollection DockedViewParts => new ViewPartReferenceCollection(ViewPartsList.Where(p => !IsCenterViewPart(p)).ToList());

		/// <summary>
		/// How the centre parts are shown; it can be changed only until the content control is made.
		/// </summary>
		public DockingViewCenterMode CenterMode
		{
			get => _centerMode;
			set
			{
				if (_control != null)
				{
					throw new InvalidOperationException("You cannot change the center mode after the view has been initialized.");
				}
				_centerMode = value;
			}
		}

		public DockingViewConfigurationCollection Configurations => _configurations;

		public bool ShowConfigurationsMenu
		{
			get => _showConfigurationsMenu;
			set => _showConfigurationsMenu = value;
		}

		public event EventHandler<CancelEventArgs> ActiveConfigurationUpdating;

		public IDockingViewConfigurationReference ActiveConfiguration
		{
			get => _activeConfiguration;
			set
			{
				// Choosing the active configuration again saves and reloads nothing.
				if (!ReferenceEquals(_activeConfiguration, value))
				{
					UpdateActiveConfiguration(value, true);
				}
			}
		}

		/// <summary>
		/// The parts most recently added or activated first.
		/// </summary>
		public ViewPartReferenceCollection ViewPartsHistory => new ViewPartReferenceCollection(_viewPartsHistory.ToList());

		public ViewPartReferenceCollection GetVisibleViewPartsHistory()
		{
			var visible = _control != null ? _viewPartsHistory.Where(p => _control.IsVisible(p)).ToList() : new List<IViewPartReference>();
			return new ViewPartReferenceCollection(visible);
		}

		protected override void LoadViewParts()
		{
			// The control rebuilds once at the end instead of after every part.
			SuspendControlUpdates();

			var registry = StudioPluginManager.Resolve<IViewPartRegistryOperator>();
			if (registry != null)
			{
				// The registry builds its metadata list when it is first read.
				registry.ViewPartMetadata.Count();
				foreach (var viewPart in registry.GetViewPartsFor(Id))
				{
					BaseAddViewPart(viewPart);
				}
			}

			LoadConfigurations();

			ResumeControlUpdates();

			Window.FullScreenModeChanging += Window_FullScreenModeChanging;
			Window.FullScreenModeChanged += Window_FullScreenModeChanged;
		}

		private void LoadConfigurations()
		{
			var descriptors = new List<DockingViewConfigurationDescriptor>();
			var extensionPoint = StudioPluginManager.PluginRegistry?.GetExtensionPoint<DockingViewConfigurationAttribute>();
			if (extensionPoint != null)
			{
				foreach (var extension in extensionPoint.Extensions)
				{
					// Only the configurations made for this view.
					if (((DockingViewConfigurationAttribute)extension.ExtensionAttribute).TargetViewId == Id)
					{
						descriptors.Add(new DockingViewConfigurationDescriptor(extension));
					}
				}
			}

			var sorted = new TopologicalSorter<DockingViewConfigurationDescriptor>().Execute(descriptors);
			_configurations = new DockingViewConfigurationCollection(sorted.Select(d => (IDockingViewConfigurationReference)new DockingViewConfigurationReference(d)).ToList());

			// The first configuration in sorted order becomes active; with none every part keeps
			// its default layout.
			UpdateActiveConfiguration(_configurations.Count > 0 ? _configurations[0] : null, true);
		}

		/// <summary>
		/// Adds a part the view's code made itself, with the layouts of its metadata.
		/// </summary>
		protected void BaseAddViewPart(IViewPart viewPart)
		{
			var viewPartReference = new ViewPartReference(viewPart);
			if (viewPart.Metadata != null)
			{
				_metadata[viewPartReference] = viewPart.Metadata;
			}
			_layoutInfos[viewPartReference] = GetConfigurationLayout(viewPartReference, _activeConfiguration?.Id) ?? GetDefaultLayoutInfo(viewPartReference);
			base.AddViewPart(viewPartReference);
		}

		/// <summary>
		/// A part added by its reference goes to the centre.
		/// </summary>
		public override void AddViewPart(IViewPartReference viewPartReference)
		{
			_layoutInfos[viewPartReference] = new DockingViewPartLayoutInfo { PreferredLocation = DockedLocation.Center };
			base.AddViewPart(viewPartReference);
		}

		public override void RemoveViewPart(IViewPartReference viewPartReference)
		{
			base.RemoveViewPart(viewPartReference);
			_layoutInfos.Remove(viewPartReference);
			_metadata.Remove(viewPartReference);
		}

		public DockingViewPartLayoutInfo GetLayoutInfo(IViewPartReference viewPartReference)
		{
			if (_layoutInfos.TryGetValue(viewPartReference, out var layout))
			{
				return layout;
			}

			return GetDefaultLayoutInfo(viewPartReference);
		}

		/// <summary>
		/// The layout of the part's metadata that names no configuration; a part without one is
		/// docked hidden at the bottom.
		/// </summary>
		public DockingViewPartLayoutInfo GetDefaultLayoutInfo(IViewPartReference viewPartReference)
		{
			return GetConfigurationLayout(viewPartReference, null) ?? new DockingViewPartLayoutInfo
			{
				Visible = false,
				Pinned = true,
				PreferredGroupStyle = DockingGroupStyle.Tab,
				PreferredLocation = DockedLocation.Bottom,
				PreferredHeight = 200
			};
		}

		public DockingViewPartLayoutInfo GetActiveConfigurationLayoutExtension(IViewPartReference viewPartReference)
		{
			return ActiveConfiguration == null ? null : GetConfigurationLayout(viewPartReference, ActiveConfiguration.Id);
		}

		public void SetLayoutInfo(IViewPartReference viewPartReference, DockingViewPartLayoutInfo layoutInfo)
		{
			_layoutInfos[viewPartReference] = layoutInfo;
		}

		public DockingViewPartToolBarLocation GetViewPartToolBarLocation(IViewPartReference viewPartReference)
		{
			return DockingViewPartToolBarLocation.ViewPartToolBarArea;
		}

		public void ResetViewPartLayout(bool activeConfigurationOnly)
		{
			if (activeConfigurationOnly)
			{
				GetConfigurationSettings(ActiveConfiguration).Reset();
			}
			else
			{
				foreach (var configuration in Configurations)
				{
					GetConfigurationSettings(configuration).Reset();
				}
				GetConfigurationSettings(null).Reset();
			}

			// Not saving the state here, which would write the old layout back over the reset.
			UpdateActiveConfiguration(ActiveConfiguration, false);
		}

		public override IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference)
		{
			return _control?.CreateViewPartToolBarManager(viewPartReference);
		}

		public override void SaveState(ISettingsGroup settings)
		{
			base.SaveState(settings);
			_control?.SaveState();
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

		protected override void OnInitControl()
		{
			// The settings come first, since initializing the control can load its state.
			_control.Settings = GetConfigurationSettings(_activeConfiguration);
			base.OnInitControl();
		}

		protected override void OnViewPartAdded(IViewPartReference viewPartReference)
		{
			base.OnViewPartAdded(viewPartReference);
			AddToViewPartsHistory(viewPartReference);
			_eventAggregator?.Publish(new ViewPartCollectionModifiedEvent());
		}

		protected override void OnViewPartActivated(IViewPartReference viewPartReference)
		{
			base.OnViewPartActivated(viewPartReference);
			AddToViewPartsHistory(viewPartReference);
		}

		protected override void OnViewPartRemoved(IViewPartReference viewPartReference)
		{
			base.OnViewPartRemoved(viewPartReference);
			_viewPartsHistory.Remove(viewPartReference);
			_eventAggregator?.Publish(new ViewPartCollectionModifiedEvent());
		}

		/// <summary>
		/// Gives the focus to the first control of the part that can take it.
		/// </summary>
		public virtual bool SelectViewPart(IViewPartReference viewPartReference)
		{
			var control = viewPartReference?.ViewPart?.GetControl();
			return control != null && SelectControl(control.GetWinformsControl());
		}

		protected virtual bool SelectControl(Control control)
		{
			// The first selectable leaf, depth first; a container is never selected itself.
			if (control.Controls.Count == 0 && CanSelectControl(control))
			{
				control.Select();
				return true;
			}

			return control.Controls.Cast<Control>().Any(SelectControl);
		}

		protected virtual bool CanSelectControl(Control control)
		{
			return control.CanSelect;
		}

		private void UpdateActiveConfiguration(IDockingViewConfigurationReference configuration, bool manageState)
		{
			SuspendControlUpdates();

			// The layout of the configuration being left is kept for when it is chosen again.
			if (manageState)
			{
				_control?.SaveState();
			}

			var previousConfiguration = _activeConfiguration;
			_activeConfiguration = configuration;
			if (!ActiveConfigurationUpdating.RaiseCancelable(this))
			{
				_activeConfiguration = previousConfiguration;
				ResumeControlUpdates();
				return;
			}

			if (_control != null)
			{
				_control.Settings = GetConfigurationSettings(_activeConfiguration);
			}

			foreach (var reference in ViewPartsList.Where(r => _metadata.ContainsKey(r)))
			{
				_layoutInfos[reference] = GetConfigurationLayout(reference, _activeConfiguration?.Id) ?? GetDefaultLayoutInfo(reference);
			}

			// A configuration's own code may change the layouts further.
			_activeConfiguration?.Configuration?.UpdateLayout(this);

			ResumeControlUpdates();
		}

		private DockingViewPartLayoutInfo GetConfigurationLayout(IViewPartReference viewPartReference, string configurationId)
		{
			if (!_metadata.TryGetValue(viewPartReference, out var metadata) || metadata.Layouts == null)
			{
				return null;
			}

			return string.IsNullOrEmpty(configurationId)
				? metadata.Layouts.FirstOrDefault(l => string.IsNullOrEmpty(l.TargetConfigurationId) || l.TargetConfigurationId == "*")
				: metadata.Layouts.FirstOrDefault(l => l.TargetConfigurationId == configurationId);
		}

		private ISettingsGroup GetConfigurationSettings(IDockingViewConfigurationReference configuration)
		{
			var userSettings = Window.UserSettingsService.UserSettings;
			return configuration != null
				? userSettings.GetSettingsGroup(Id + ".Configurations." + configuration.Id)
				: userSettings.GetSettingsGroup(Id + ".NoConfiguration");
		}

		private bool IsCenterViewPart(IViewPartReference viewPartReference)
		{
			var layoutInfo = GetLayoutInfo(viewPartReference);
			return layoutInfo != null && layoutInfo.PreferredLocation == DockedLocation.Center;
		}

		private void AddToViewPartsHistory(IViewPartReference viewPartReference)
		{
			_viewPartsHistory.Remove(viewPartReference);
			_viewPartsHistory.Insert(0, viewPartReference);
		}

		private void Window_FullScreenModeChanging(object sender, CancelEventArgs e)
		{
			// Saved only on the way into full screen, so the saved layout is the normal one.
			if (!Window.FullScreenMode)
			{
				_control?.SaveState();
			}
		}

		private void Window_FullScreenModeChanged(object sender, EventArgs e)
		{
			if (Window.FullScreenMode)
			{
				_control?.UnpinAll();
			}
			else
			{
				_control?.LoadState();
			}
		}

		public override void Dispose()
		{
			if (_studioWindow != null)
			{
				_studioWindow.FullScreenModeChanging -= Window_FullScreenModeChanging;
				_studioWindow.FullScreenModeChanged -= Window_FullScreenModeChanged;
			}
			base.Dispose();
		}
	}
}
