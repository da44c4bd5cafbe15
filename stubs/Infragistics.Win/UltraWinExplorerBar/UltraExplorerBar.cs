// Stand-in for Infragistics' Infragistics.Win.UltraWinExplorerBar: the navigation bar of groups, each with a
// container control. The active group's container is shown; activating a group raises ActiveGroupChanged,
// and expanding or collapsing the navigation pane raises the cancelable expanding/collapsing events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public enum ItemSortType { Default, None }

	public enum GroupStyle { Default, ControlContainer }

	public enum UltraExplorerBarStyle { Default, OutlookNavigationPane }

	public enum UltraExplorerBarViewStyle { Default, Office2007 }

	public enum NavigationPaneExpansionMode { Default, OnButtonClick }

	public enum NavigationPaneExpandedState { Expanded, Collapsed }

	public delegate void GroupEventHandler(object sender, GroupEventArgs e);
	public delegate void NavigationPaneCollapsingEventHandler(object sender, NavigationPaneCollapsingEventArgs e);
	public delegate void NavigationPaneExpandingEventHandler(object sender, NavigationPaneExpandingEventArgs e);

	public class GroupEventArgs : EventArgs
	{
		public GroupEventArgs(UltraExplorerBarGroup group)
		{
			Group = group;
		}

		public UltraExplorerBarGroup Group { get; }
	}

	public class NavigationPaneCollapsingEventArgs : CancelEventArgs
	{
	}

	public class NavigationPaneExpandingEventArgs : CancelEventArgs
	{
	}

	public class GroupAppearancesHolder
	{
		private AppearanceBase _headerAppearance, _activeHeaderAppearance;

		public AppearanceBase HeaderAppearance { get => _headerAppearance ?? (_headerAppearance = new Appearance()); set => _headerAppearance = value; }

		public AppearanceBase ActiveHeaderAppearance { get => _activeHeaderAppearance ?? (_activeHeaderAppearance = new Appearance()); set => _activeHeaderAppearance = value; }
	}

	public class UltraExplorerBarGroupSettings
	{
		public DefaultableBoolean AllowDrag { get; set; }

		public DefaultableBoolean AllowEdit { get; set; }

		public DefaultableBoolean AllowItemDrop { get; set; }

		public DefaultableBoolean AllowItemUncheck { get; set; }

		public ItemSortType ItemSort { get; set; }

		public GroupStyle Style { get; set; }

		public string NavigationPaneCollapsedGroupAreaText { get; set; }

		public GroupAppearancesHolder AppearancesSmall { get; } = new GroupAppearancesHolder();

		public GroupAppearancesHolder AppearancesLarge { get; } = new GroupAppearancesHolder();
	}

	/// <summary>The control a group shows its content in.</summary>
	public class UltraExplorerBarContainerControl : Panel
	{
	}

	public class UltraExplorerBarGroup
	{
		public UltraExplorerBarGroup()
		{
			Container = new UltraExplorerBarContainerControl { Dock = DockStyle.Fill, Visible = false };
		}

		public UltraExplorerBarGroup(string key) : this()
		{
			Key = key;
		}

		public string Key { get; set; }

		public string Text { get; set; }

		public string ToolTipText { get; set; }

		public object Tag { get; set; }

		public bool Visible { get; set; } = true;

		public bool Enabled { get; set; } = true;

		public bool Selected { get; set; }

		public UltraExplorerBar ExplorerBar { get; internal set; }

		public UltraExplorerBarGroupSettings Settings { get; } = new UltraExplorerBarGroupSettings();

		public UltraExplorerBarContainerControl Container { get; }

		/// <summary>Whether the group is the bar's active group; setting it activates the group.</summary>
		public bool Active
		{
			get { return ExplorerBar != null && ExplorerBar.ActiveGroup == this; }
			set
			{
				if (value && ExplorerBar != null)
					ExplorerBar.ActiveGroup = this;
			}
		}
	}

	public class UltraExplorerBarGroupsCollection : IEnumerable
	{
		private readonly List<UltraExplorerBarGroup> _groups = new List<UltraExplorerBarGroup>();
		private readonly UltraExplorerBar _explorerBar;

		internal UltraExplorerBarGroupsCollection(UltraExplorerBar explorerBar)
		{
			_explorerBar = explorerBar;
		}

		public int Count => _groups.Count;

		public UltraExplorerBarGroup this[int index] => _groups[index];

		/// <summary>
		/// A key that no group has gives null in this stub, whereas Infragistics keyed collections
		/// throw for an unknown key.
		/// </summary>
		public UltraExplorerBarGroup this[string key] => _groups.FirstOrDefault(group => group.Key == key);

		public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
		{
			group.ExplorerBar = _explorerBar;
			_groups.Add(group);
			_explorerBar.Controls.Add(group.Container);
			return group;
		}

		public UltraExplorerBarGroup Add(string key, string text) => Add(new UltraExplorerBarGroup(key) { Text = text });

		public void Remove(UltraExplorerBarGroup group)
		{
			if (!_groups.Remove(group))
				return;
			_explorerBar.Controls.Remove(group.Container);
			if (_explorerBar.ActiveGroup == group)
				_explorerBar.ActiveGroup = null;
			group.ExplorerBar = null;
		}

		public void Clear()
		{
			foreach (var group in _groups.ToArray())
				Remove(group);
		}

		public IEnumerator GetEnumerator() => _groups.GetEnumerator();
	}

	public class UltraExplorerBar : UltraControlBase
	{
		private UltraExplorerBarGroup _activeGroup;
		private NavigationPaneExpandedState _navigationPaneExpandedState;
		private int _updateCount;

		public UltraExplorerBar()
		{
			Groups = new UltraExplorerBarGroupsCollection(this);
		}

		public UltraExplorerBarGroupsCollection Groups { get; }

		public UltraExplorerBarGroupSettings GroupSettings { get; } = new UltraExplorerBarGroupSettings();

		public AppearanceBase Appearance { get; set; } = new Appearance();

		public Size ImageSizeLarge { get; set; }

		public bool NavigationAllowGroupReorder { get; set; } = true;

		public bool ShowDefaultContextMenu { get; set; } = true;

		public UltraExplorerBarStyle Style { get; set; }

		public UltraExplorerBarViewStyle ViewStyle { get; set; }

		public bool AnimationEnabled { get; set; } = true;

		public DefaultableBoolean AcceptsFocus { get; set; }

		public NavigationPaneExpansionMode NavigationPaneExpansionMode { get; set; }

		public bool IsUpdating => _updateCount > 0;

		public event GroupEventHandler ActiveGroupChanged;
		public event NavigationPaneCollapsingEventHandler NavigationPaneCollapsing;
		public event NavigationPaneExpandingEventHandler NavigationPaneExpanding;

		/// <summary>The active group, whose container is shown.</summary>
		public UltraExplorerBarGroup ActiveGroup
		{
			get { return _activeGroup; }
			// This stub raises no cancelable ActiveGroupChanging before switching groups, unlike
			// Infragistics, which lets handlers cancel the change.
			set
			{
				if (_activeGroup == value)
					return;
				if (_activeGroup != null)
					_activeGroup.Container.Visible = false;
				_activeGroup = value;
				if (value != null)
				{
					value.Container.Visible = true;
					value.Container.BringToFront();
					ActiveGroupChanged?.Invoke(this, new GroupEventArgs(value));
				}
			}
		}

		/// <summary>Collapsing or expanding raises the cancelable collapsing or expanding event first.</summary>
		public NavigationPaneExpandedState NavigationPaneExpandedState
		{
			get { return _navigationPaneExpandedState; }
			set
			{
				if (_navigationPaneExpandedState == value)
					return;
				CancelEventArgs args;
				if (value == NavigationPaneExpandedState.Collapsed)
				{
					var collapsing = new NavigationPaneCollapsingEventArgs();
					NavigationPaneCollapsing?.Invoke(this, collapsing);
					args = collapsing;
				}
				else
				{
					var expanding = new NavigationPaneExpandingEventArgs();
					NavigationPaneExpanding?.Invoke(this, expanding);
					args = expanding;
				}
				if (!args.Cancel)
					_navigationPaneExpandedState = value;
			}
		}

		/// <summary>
		/// Only counts the nesting in this stub, and nothing is suspended or repainted; in
		/// Infragistics, BeginUpdate stops the control from painting until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate() => _updateCount++;

		public void EndUpdate()
		{
			if (_updateCount > 0)
				_updateCount--;
		}
	}

	public class UltraExplorerBarGroupHeaderUIElement : UIElement
	{
		public UltraExplorerBarGroupHeaderUIElement(UIElement parent, UltraExplorerBarGroup group) : base(parent)
		{
			Group = group;
			PrimaryContext = group;
		}

		public UltraExplorerBarGroup Group { get; }
	}

	public class NavigationOverflowQuickCustomizeButtonUIElement : UIElement
	{
		public NavigationOverflowQuickCustomizeButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
