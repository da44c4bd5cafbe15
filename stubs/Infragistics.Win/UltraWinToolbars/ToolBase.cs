// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolBase: a tool of the toolbars manager.
// The manager holds one root tool per key; toolbars, menus and ribbon groups hold instances of it, which
// share its SharedProps and have their own InstanceProps.
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public abstract class ToolBase : KeyedSubObjectBase
	{
		private SharedProps _sharedProps;
		private InstanceProps _instanceProps;

		protected ToolBase(string key) : base(key)
		{
			_sharedProps = new SharedProps();
			_instanceProps = new InstanceProps();
		}

		/// <summary>The collection that holds this tool: the manager's root tools or an owner's instances.</summary>
		internal ToolsCollection OwnerCollection { get; set; }

		/// <summary>For an instance, the root tool it was made from.</summary>
		internal ToolBase RootTool { get; private set; }

		public SharedProps SharedProps => _sharedProps;

		/// <summary>The settings of this instance (a root tool has its own too).</summary>
		public InstanceProps InstanceProps => _instanceProps;

		// Tag (from SubObjectBase) is each tool's own, root or instance, as an owner tags the instances it holds;
		// what all instances share is SharedProps.Tag.

		public UltraToolbarsManager ToolbarsManager => OwnerCollection?.ToolbarsManager;

		/// <summary>The toolbar, menu, ribbon group or manager holding the tool.</summary>
		public object Owner => OwnerCollection?.Owner;

		public bool OwnerIsNull => Owner == null;

		public bool OwnerIsToolbar => Owner is UltraToolbar;

		public bool OwnerIsMenu => Owner is PopupMenuTool;

		public RibbonGroup OwningRibbonGroup => Owner as RibbonGroup;

		internal bool IsRootTool => RootTool == null;

		/// <summary>The control the tool hosts; only container tools host one.</summary>
		public virtual System.Windows.Forms.Control Control { get; set; }

		public bool VisibleResolved => SharedProps.Visible && (_instanceProps == null || _instanceProps.Visible != DefaultableBoolean.False);

		public ToolDisplayStyle DisplayStyleResolved =>
			_instanceProps != null && _instanceProps.DisplayStyle != ToolDisplayStyle.Default ? _instanceProps.DisplayStyle : SharedProps.DisplayStyle;

		public System.Windows.Forms.Keys ShortcutResolved => (System.Windows.Forms.Keys)SharedProps.Shortcut;

		public virtual bool CanActivate => VisibleResolved && SharedProps.Enabled;

		public bool IsActiveTool { get; set; }

		/// <summary>The element showing the tool; there is none, as nothing is drawn.</summary>
		public UIElement UIElement => null;

		public Color BackColor => SharedProps.AppearancesSmall.Appearance.BackColor;

		public Color ForeColor => SharedProps.AppearancesSmall.Appearance.ForeColor;

		public event ToolClickEventHandler ToolClick;

		/// <summary>Makes an instance of this tool for an owner: same type, shared settings, own instance settings.</summary>
		internal ToolBase CreateInstance()
		{
			var root = RootTool ?? this;
			var instance = (ToolBase)MemberwiseClone();
			instance.RootTool = root;
			instance._sharedProps = root._sharedProps;
			instance._instanceProps = new InstanceProps();
			instance.OwnerCollection = null;
			// The root's ToolClick handlers hear the instance's clicks through the root, not twice.
			instance.ToolClick = null;
			instance.OnInstanceCreated(root);
			return instance;
		}

		/// <summary>Takes over the shared settings of the root tool with the same key (tools added to owners by the designer).</summary>
		internal void AttachToRoot(ToolBase root)
		{
			if (root == null || root == this)
				return;
			RootTool = root;
			_sharedProps = root._sharedProps;
		}

		protected virtual void OnInstanceCreated(ToolBase root)
		{
		}

		/// <summary>Raises ToolClick on the tool and on its manager, as a click on the tool does.</summary>
		protected internal virtual void OnToolClick()
		{
			var args = new ToolClickEventArgs(this);
			ToolClick?.Invoke(this, args);
			if (RootTool != null && RootTool != this)
				RootTool.ToolClick?.Invoke(this, args);
			ToolbarsManager?.OnToolClick(args);
		}

		public override void Dispose()
		{
			OwnerCollection?.Remove(this);
			base.Dispose();
		}
	}

	/// <summary>Settings every instance of a tool shares.</summary>
	public class SharedProps
	{
		private AppearancesHolder _appearancesSmall;
		private AppearancesHolder _appearancesLarge;

		public string Caption { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Visible { get; set; } = true;

		public System.Windows.Forms.Shortcut Shortcut { get; set; }

		public ToolDisplayStyle DisplayStyle { get; set; }

		public string ToolTipText { get; set; }

		public string KeyTip { get; set; }

		public bool Spring { get; set; }

		public int Width { get; set; }

		public object Tag { get; set; }

		public AppearancesHolder AppearancesSmall => _appearancesSmall ?? (_appearancesSmall = new AppearancesHolder());

		public AppearancesHolder AppearancesLarge => _appearancesLarge ?? (_appearancesLarge = new AppearancesHolder());

		public ToolsCollectionBase ToolInstances { get; } = new ToolInstancesCollection();
	}

	/// <summary>Settings of one instance of a tool.</summary>
	public class InstanceProps
	{
		private AppearancesHolder _appearancesSmall;
		private AppearancesHolder _appearancesLarge;

		public string Caption { get; set; }

		public int Width { get; set; }

		public RibbonToolSize PreferredSizeOnRibbon { get; set; }

		public RibbonToolSize MinimumSizeOnRibbon { get; set; }

		public object Tag { get; set; }

		public DefaultableBoolean Spring { get; set; }

		public DefaultableBoolean Visible { get; set; }

		public ToolDisplayStyle DisplayStyle { get; set; }

		public bool IsFirstInGroup { get; set; }

		public AppearancesHolder AppearancesSmall => _appearancesSmall ?? (_appearancesSmall = new AppearancesHolder());

		public AppearancesHolder AppearancesLarge => _appearancesLarge ?? (_appearancesLarge = new AppearancesHolder());
	}

	/// <summary>The appearances of a tool in its states.</summary>
	public class AppearancesHolder
	{
		private AppearanceBase _appearance;
		private AppearanceBase _hotTrackAppearance;

		public AppearanceBase Appearance
		{
			get { return _appearance ?? (_appearance = new Infragistics.Win.Appearance()); }
			set { _appearance = value; }
		}

		public AppearanceBase HotTrackAppearance
		{
			get { return _hotTrackAppearance ?? (_hotTrackAppearance = new Infragistics.Win.Appearance()); }
			set { _hotTrackAppearance = value; }
		}

		private AppearanceBase _hotTrackAppearanceOnRibbonGroup;

		public AppearanceBase HotTrackAppearanceOnRibbonGroup
		{
			get { return _hotTrackAppearanceOnRibbonGroup ?? (_hotTrackAppearanceOnRibbonGroup = new Infragistics.Win.Appearance()); }
			set { _hotTrackAppearanceOnRibbonGroup = value; }
		}
	}
}
