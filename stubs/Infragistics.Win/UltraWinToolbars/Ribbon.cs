// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars ribbon: the ribbon of the toolbars manager
// with its tabs and groups, the 2010 application menu, the quick access toolbar and the tab item toolbar.
using System;
using Infragistics.Shared;
using Infragistics.Win.SupportDialogs.RibbonCustomizationProvider;

namespace Infragistics.Win.UltraWinToolbars
{
	public class Ribbon
	{
		private RibbonDisplayMode _displayMode;
		private RibbonTab _selectedTab;

		internal Ribbon(UltraToolbarsManager manager)
		{
			ToolbarsManager = manager;
			Tabs = new RibbonTabCollection(this);
			ApplicationMenu2010 = new ApplicationMenu2010(manager);
			QuickAccessToolbar = new QuickAccessToolbar(manager);
			TabItemToolbar = new TabItemToolbar(manager);
			ApplicationMenu = new ApplicationMenu(manager);
		}

		public UltraToolbarsManager ToolbarsManager { get; }

		public RibbonTabCollection Tabs { get; }

		public ApplicationMenu2010 ApplicationMenu2010 { get; }

		public QuickAccessToolbar QuickAccessToolbar { get; }

		public TabItemToolbar TabItemToolbar { get; }

		/// <summary>The application menu of the older file menu style.</summary>
		public ApplicationMenu ApplicationMenu { get; }

		/// <summary>Settings every ribbon group starts from.</summary>
		public RibbonGroupSettings GroupSettings { get; } = new RibbonGroupSettings();

		/// <summary>Settings every ribbon tab starts from.</summary>
		public RibbonTabSettings TabSettings { get; } = new RibbonTabSettings();

		public bool Visible { get; set; }

		public FileMenuStyle FileMenuStyle { get; set; }

		public string FileMenuButtonCaption { get; set; }

		public UltraRibbonCustomizationProvider RibbonCustomizationProvider { get; set; }

		public RibbonDisplayMode DisplayMode
		{
			get { return _displayMode; }
			set
			{
				if (_displayMode == value)
					return;
				_displayMode = value;
				ToolbarsManager.NotifyRibbonPropChange(PropertyIds.DisplayMode);
			}
		}

		public RibbonTab SelectedTab
		{
			get { return _selectedTab; }
			set
			{
				if (_selectedTab == value)
					return;
				_selectedTab = value;
				ToolbarsManager.NotifyRibbonPropChange(PropertyIds.SelectedTab);
			}
		}

		internal void OnTabRemoved(RibbonTab tab)
		{
			if (_selectedTab == tab)
				SelectedTab = Tabs.Count > 0 ? Tabs[0] : null;
		}
	}

	public class RibbonTabSettings
	{
		private AppearanceBase _appearance;
		private AppearanceBase _selectedAppearance;

		public AppearanceBase Appearance => _appearance ?? (_appearance = new Infragistics.Win.Appearance());

		public AppearanceBase SelectedAppearance => _selectedAppearance ?? (_selectedAppearance = new Infragistics.Win.Appearance());
	}

	public class RibbonTab : KeyedSubObjectBase
	{
		public RibbonTab(string key) : this(key, null)
		{
		}

		public RibbonTab(string key, string caption) : base(key)
		{
			Caption = caption;
			Groups = new RibbonGroupCollection(this);
		}

		public Ribbon Ribbon { get; internal set; }

		public string Caption { get; set; }

		public RibbonGroupCollection Groups { get; }

		public bool Visible { get; set; } = true;

		public string KeyTip { get; set; }

		public RibbonTabSettings Settings { get; } = new RibbonTabSettings();
	}

	public class RibbonTabCollection : KeyedSubObjectsCollectionBase
	{
		private readonly Ribbon _ribbon;

		internal RibbonTabCollection(Ribbon ribbon)
		{
			_ribbon = ribbon;
		}

		public RibbonTab this[int index] => (RibbonTab)GetItem(index);

		public RibbonTab this[string key] => (RibbonTab)GetItem(key);

		public int Add(RibbonTab tab) => InternalAdd(tab);

		public RibbonTab Add(string key)
		{
			var tab = new RibbonTab(key);
			InternalAdd(tab);
			return tab;
		}

		public void Insert(int index, RibbonTab tab) => InternalInsert(index, tab);

		public void Remove(RibbonTab tab) => InternalRemove(tab);

		public void RemoveAt(int index) => InternalRemoveAt(index);

		public void Clear() => InternalClear();

		protected override void OnItemAdded(object item) => ((RibbonTab)item).Ribbon = _ribbon;

		protected override void OnItemRemoved(object item)
		{
			((RibbonTab)item).Ribbon = null;
			_ribbon.OnTabRemoved((RibbonTab)item);
		}
	}

	public class RibbonGroupSettings
	{
		private AppearanceBase _appearance, _captionAppearance, _toolAppearance, _collapsedAppearance;

		public DefaultableBoolean CanCollapse { get; set; }

		public AppearanceBase Appearance => _appearance ?? (_appearance = new Infragistics.Win.Appearance());

		public AppearanceBase CaptionAppearance => _captionAppearance ?? (_captionAppearance = new Infragistics.Win.Appearance());

		public AppearanceBase ToolAppearance => _toolAppearance ?? (_toolAppearance = new Infragistics.Win.Appearance());

		public AppearanceBase CollapsedAppearance => _collapsedAppearance ?? (_collapsedAppearance = new Infragistics.Win.Appearance());
	}

	public class RibbonGroup : KeyedSubObjectBase
	{
		public RibbonGroup(string key) : this(key, null)
		{
		}

		public RibbonGroup(string key, string caption) : base(key)
		{
			Caption = caption;
			Tools = new ToolsCollection(this, () => Ribbon?.ToolbarsManager);
		}

		public RibbonTab Tab { get; internal set; }

		public Ribbon Ribbon => Tab?.Ribbon;

		public string Caption { get; set; }

		public ToolsCollection Tools { get; }

		public RibbonGroupSettings Settings { get; } = new RibbonGroupSettings();

		public bool Visible { get; set; } = true;

		/// <summary>The key of the tool the group's dialog box launcher clicks.</summary>
		public string DialogBoxLauncherKey { get; set; }

		/// <summary>How the group lays out its tools, as the caller's layout enumeration gives it.</summary>
		public Enum LayoutDirection { get; set; }

		/// <summary>How the group aligns its tools, as the caller's layout enumeration gives it.</summary>
		public Enum LayoutAlignment { get; set; }
	}

	public class RibbonGroupCollection : KeyedSubObjectsCollectionBase
	{
		private readonly RibbonTab _tab;

		internal RibbonGroupCollection(RibbonTab tab)
		{
			_tab = tab;
		}

		public RibbonGroup this[int index] => (RibbonGroup)GetItem(index);

		public RibbonGroup this[string key] => (RibbonGroup)GetItem(key);

		public int Add(RibbonGroup group) => InternalAdd(group);

		public RibbonGroup Add(string key)
		{
			var group = new RibbonGroup(key);
			InternalAdd(group);
			return group;
		}

		public void Insert(int index, RibbonGroup group) => InternalInsert(index, group);

		public void Remove(RibbonGroup group) => InternalRemove(group);

		public void RemoveAt(int index) => InternalRemoveAt(index);

		public void Clear() => InternalClear();

		protected override void OnItemAdded(object item) => ((RibbonGroup)item).Tab = _tab;

		protected override void OnItemRemoved(object item) => ((RibbonGroup)item).Tab = null;
	}

	/// <summary>The navigation menu of the 2010 application menu: its tools and the one whose content shows.</summary>
	public class ApplicationMenu2010NavigationMenu
	{
		internal ApplicationMenu2010NavigationMenu(ApplicationMenu2010 menu, UltraToolbarsManager manager)
		{
			Tools = new ToolsCollection(menu, () => manager);
		}

		public ToolsCollection Tools { get; }

		public PopupToolBase ActiveContentTool { get; set; }
	}

	public class ApplicationMenu2010
	{
		private readonly UltraToolbarsManager _manager;

		internal ApplicationMenu2010(UltraToolbarsManager manager)
		{
			_manager = manager;
			NavigationMenu = new ApplicationMenu2010NavigationMenu(this, manager);
		}

		public ApplicationMenu2010NavigationMenu NavigationMenu { get; }

		public bool IsOpen { get; private set; }

		/// <summary>
		/// DropDown and CloseUp only flip IsOpen here. Unlike the real application menu, no menu is
		/// shown or closed and no event is raised.
		/// </summary>
		public void DropDown() => IsOpen = true;

		public void CloseUp() => IsOpen = false;
	}

	public class QuickAccessToolbar
	{
		internal QuickAccessToolbar(UltraToolbarsManager manager)
		{
			Tools = new ToolsCollection(this, () => manager);
		}

		public ToolsCollection Tools { get; }

		public bool Visible { get; set; } = true;
	}

	public class TabItemToolbar
	{
		internal TabItemToolbar(UltraToolbarsManager manager)
		{
			Tools = new ToolsCollection(this, () => manager);
		}

		public ToolsCollection Tools { get; }
	}

	public class ApplicationMenuAreaSettings
	{
		private AppearanceBase _appearance;

		public AppearanceBase Appearance => _appearance ?? (_appearance = new Infragistics.Win.Appearance());
	}

	/// <summary>An area of the application menu (left, right or footer) with its tools.</summary>
	public class ApplicationMenuArea
	{
		internal ApplicationMenuArea(object owner, UltraToolbarsManager manager)
		{
			Tools = new ToolsCollection(owner, () => manager);
		}

		public ToolsCollection Tools { get; }

		public ApplicationMenuAreaSettings Settings { get; } = new ApplicationMenuAreaSettings();
	}

	public class ApplicationMenu
	{
		internal ApplicationMenu(UltraToolbarsManager manager)
		{
			ToolAreaLeft = new ApplicationMenuArea(this, manager);
			ToolAreaRight = new ApplicationMenuArea(this, manager);
			FooterToolbar = new ApplicationMenuArea(this, manager);
		}

		public ApplicationMenuArea ToolAreaLeft { get; }

		public ApplicationMenuArea ToolAreaRight { get; }

		public ApplicationMenuArea FooterToolbar { get; }
	}
}
