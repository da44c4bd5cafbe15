// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl: a tab control whose tabs each have a page
// control. The selected tab's page is shown; selecting a tab raises the cancelable changing events and
// then the changed events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);
	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
	public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);
	public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

	public class SelectedTabChangingEventArgs : CancelEventArgs
	{
		public SelectedTabChangingEventArgs(UltraTab tab)
		{
			Tab = tab;
		}

		public UltraTab Tab { get; }
	}

	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab tab, UltraTab previousSelectedTab)
		{
			Tab = tab;
			PreviousSelectedTab = previousSelectedTab;
		}

		public UltraTab Tab { get; }

		public UltraTab PreviousSelectedTab { get; }
	}

	public class ActiveTabChangingEventArgs : CancelEventArgs
	{
		public ActiveTabChangingEventArgs(UltraTab tab)
		{
			Tab = tab;
		}

		public UltraTab Tab { get; }
	}

	public class ActiveTabChangedEventArgs : EventArgs
	{
		public ActiveTabChangedEventArgs(UltraTab tab, UltraTab previousActiveTab)
		{
			Tab = tab;
			PreviousActiveTab = previousActiveTab;
		}

		public UltraTab Tab { get; }

		public UltraTab PreviousActiveTab { get; }
	}

	/// <summary>The page control of a tab.</summary>
	public class UltraTabPageControl : Panel
	{
		public UltraTab Tab { get; internal set; }
	}

	/// <summary>The page whose controls every tab shows.</summary>
	public class UltraTabSharedControlsPage : UltraTabPageControl
	{
	}

	public class UltraTab
	{
		public UltraTab()
		{
			TabPage = new UltraTabPageControl { Dock = DockStyle.Fill, Visible = false, Tab = this };
		}

		public UltraTab(string key, string text) : this()
		{
			Key = key;
			Text = text;
		}

		public string Key { get; set; }

		public string Text { get; set; }

		public string ToolTipText { get; set; }

		public object Tag { get; set; }

		public bool Visible { get; set; } = true;

		public UltraTabPageControl TabPage { get; }

		public UltraTabControl TabControl { get; internal set; }

		public int Index => TabControl == null ? -1 : TabControl.Tabs.IndexOf(this);

		public bool Selected => TabControl != null && TabControl.SelectedTab == this;

		public override string ToString() => Text ?? Key;
	}

	public class UltraTabsCollection : IEnumerable<UltraTab>
	{
		private readonly List<UltraTab> _tabs = new List<UltraTab>();
		private readonly UltraTabControl _tabControl;

		internal UltraTabsCollection(UltraTabControl tabControl)
		{
			_tabControl = tabControl;
		}

		public int Count => _tabs.Count;

		public UltraTab this[int index] => _tabs[index];

		/// <summary>The tab with the key; null when there is none.</summary>
		public UltraTab this[string key] => _tabs.FirstOrDefault(tab => tab.Key == key);

		public bool Exists(string key) => this[key] != null;

		public int IndexOf(UltraTab tab) => _tabs.IndexOf(tab);

		public int Add(UltraTab tab)
		{
			tab.TabControl = _tabControl;
			_tabs.Add(tab);
			_tabControl.Controls.Add(tab.TabPage);
			return _tabs.Count - 1;
		}

		public UltraTab Add(string key, string text)
		{
			var tab = new UltraTab(key, text);
			Add(tab);
			return tab;
		}

		public void Remove(UltraTab tab)
		{
			if (!_tabs.Contains(tab))
				return;
			if (_tabControl.SelectedTab == tab)
			{
				var index = _tabs.IndexOf(tab);
				var next = _tabs.Count > 1 ? _tabs[index > 0 ? index - 1 : 1] : null;
				_tabControl.SelectTab(next, false);
			}
			_tabs.Remove(tab);
			_tabControl.Controls.Remove(tab.TabPage);
			tab.TabControl = null;
		}

		public void Clear()
		{
			foreach (var tab in _tabs.ToArray())
				Remove(tab);
		}

		public IEnumerator<UltraTab> GetEnumerator() => _tabs.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class UltraTabControl : UltraControlBase
	{
		private UltraTab _selectedTab;

		public UltraTabControl()
		{
			Tabs = new UltraTabsCollection(this);
		}

		public UltraTabsCollection Tabs { get; }

		/// <summary>
		/// Setting this only stores the page. Unlike the real control, this stub does not add the
		/// page to Controls or show its controls on any tab.
		/// </summary>
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }

		/// <summary>
		/// TabOrientation, ScrollButtons and TabPadding are only stored here, and no tab strip is
		/// drawn or laid out from them.
		/// </summary>
		public TabOrientation TabOrientation { get; set; }

		public TabScrollButtons ScrollButtons { get; set; }

		public Size TabPadding { get; set; }

		/// <summary>
		/// In this stub the active tab is the selected tab. Reading ActiveTab returns the selected
		/// tab, and setting it selects that tab and raises all four events. The real control tracks
		/// the active (focused) tab and the selected tab separately.
		/// </summary>
		public UltraTab ActiveTab
		{
			get { return _selectedTab; }
			set { SelectedTab = value; }
		}

		public UltraTab SelectedTab
		{
			get { return _selectedTab; }
			set { SelectTab(value, true); }
		}

		public event SelectedTabChangingEventHandler SelectedTabChanging;
		public event SelectedTabChangedEventHandler SelectedTabChanged;
		public event ActiveTabChangingEventHandler ActiveTabChanging;
		public event ActiveTabChangedEventHandler ActiveTabChanged;

		internal void SelectTab(UltraTab tab, bool cancelable)
		{
			if (_selectedTab == tab)
				return;
			if (cancelable)
			{
				var activeChanging = new ActiveTabChangingEventArgs(tab);
				ActiveTabChanging?.Invoke(this, activeChanging);
				if (activeChanging.Cancel)
					return;
				var selectedChanging = new SelectedTabChangingEventArgs(tab);
				SelectedTabChanging?.Invoke(this, selectedChanging);
				if (selectedChanging.Cancel)
					return;
			}
			var previous = _selectedTab;
			_selectedTab = tab;
			if (previous != null)
				previous.TabPage.Visible = false;
			if (tab != null)
			{
				tab.TabPage.Visible = true;
				tab.TabPage.BringToFront();
			}
			ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs(tab, previous));
			SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(tab, previous));
		}
	}
}
