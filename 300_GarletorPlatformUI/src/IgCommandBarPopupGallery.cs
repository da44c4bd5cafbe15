/*
 * Shows a list of actions as an Infragistics popup gallery on a ribbon. It supports optional named
 * groups, a filter for each group and an all-groups filter. Actions and groups are first collected
 * in lists. Create then builds the PopupGalleryTool, registers it with the manager, places it in
 * the collection and fills in items before groups. Clicking an item runs the IAction stored in its
 * Tag. SetFocus expands a collapsed ribbon and stops the parent group from collapsing, saving that
 * state so the closeup handler can restore it.
 */
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
	internal class IgCommandBarPopupGallery : AbstractCommandBarItem, ICommandBarPopupGallery
	{
		/// <summary>
		/// This is the key of the filter that lists every group; CreateGroups inserts it first and
		/// selects it.
		/// </summary>
		private const string AllFilterId = "allFilterId";

		private PopupGalleryTool _gallery;
		private readonly List<GroupData> _groups;
		private readonly List<IAction> _items;
		private string _text;
		private Icon _icon;
		/// <summary>
		/// Holds the display mode saved by ExpandRibbonItems; null means there is nothing to
		/// restore.
		/// </summary>
		private RibbonDisplayMode? _ribbonMinimizedState;
		/// <summary>
		/// Set once ExpandRibbonItems locks the parent group; the restore step writes this value
		/// back to CanCollapse.
		/// </summary>
		private bool? _ribbonGroupCanCollapseState = null;

		public IgCommandBarPopupGallery(string id, string text, Icon icon)
			: base(id)
		{
			_text = text;
			_icon = icon;
			_groups = new List<GroupData>();
            _items = new List<IAction>();
        }

		public string Text
		{
			get => _text;
			set
			{
				_text = value;
				if (_gallery != null)
				{
					_gallery.SharedProps.Caption = _text;
				}
			}
		}

		public Icon Icon
		{
			get => _icon;
			set
			{
				_icon = value;
				if (_gallery != null)
				{
					_gallery.SharedProps.AppearancesLarge.Appearance.Image = _icon == null ? null : IconUtil.IconToBitmap(_icon, 32, 32);
					_gallery.SharedProps.AppearancesSmall.Appearance.Image = _icon == null ? null : IconUtil.IconToBitmap(_icon, 16, 16);
					_gallery.SharedProps.DisplayStyle = _icon == null ? ToolDisplayStyle.TextOnlyAlways : ToolDisplayStyle.ImageAndText;
				}
			}
		}

		private void Add(IAction action)
		{
			_items.Add(action);
			// Before Create only the list grows; Create later adds every listed action.
			if (_gallery != null)
			{
				CreateItem(action);
			}
		}

        public void AddRange(IEnumerable<IAction> actions)
        {
            foreach (IAction action in actions)
            {
                Add(action);
            }
        }

        /// <summary>
        /// Groups are only read in Create, so a group added afterwards shows up only if the gallery
        /// is disposed and created again.
        /// </summary>
        public void AddGroup(string id, string text, IEnumerable<string> items)
		{
			_groups.Add(new GroupData(id, text, items));
		}

		private ToolBase GetTool()
		{
			// Looks up the gallery's instance inside the parent's group on the selected tab, keyed
			// by Parent.Id and the gallery key. If any link is missing, for example when the group
			// is on another tab, the result is null.
			if (_gallery != null &&
				_gallery.ToolbarsManager != null &&
				_gallery.ToolbarsManager.Ribbon != null &&
				_gallery.ToolbarsManager.Ribbon.SelectedTab != null &&
				_gallery.ToolbarsManager.Ribbon.SelectedTab.Groups != null &&
				_gallery.ToolbarsManager.Ribbon.SelectedTab.Groups.Exists(Parent.Id) &&
				_gallery.ToolbarsManager.Ribbon.SelectedTab.Groups[Parent.Id].Tools != null &&
				_gallery.ToolbarsManager.Ribbon.SelectedTab.Groups[Parent.Id].Tools.Exists(_gallery.Key)
				)
			{
				return _gallery.ToolbarsManager.Ribbon.SelectedTab.Groups[Parent.Id].Tools[_gallery.Key];
			}

			return null;
		}

		private void ExpandRibbonItems()
		{
			//Expand the group
			if (_gallery != null && _gallery.ToolbarsManager != null && _gallery.ToolbarsManager.Ribbon != null && _gallery.ToolbarsManager.Ribbon.DisplayMode != RibbonDisplayMode.Expanded)
			{
				// The mode is saved only when the ribbon is not expanded, so the restore step
				// returns, say, a minimized ribbon to that mode and leaves an expanded one alone.
				_ribbonMinimizedState = _gallery.ToolbarsManager.Ribbon.DisplayMode;
				_gallery.ToolbarsManager.Ribbon.DisplayMode = RibbonDisplayMode.Expanded;
			}
			IgRibbonGroup ribbonGroup = Parent as IgRibbonGroup;
			if (ribbonGroup != null && ribbonGroup.ControlCreated)
			{
				// This keeps the parent group from collapsing while the gallery is in use; the
				// saved true is what the restore step puts back.
				ribbonGroup.CanCollapse = false;
				_ribbonGroupCanCollapseState = true;
			}
		}

		public void SetFocus()
		{
			// The ribbon is expanded before the lookup, so the tool's visibility and UI element
			// are checked in the expanded ribbon.
			ExpandRibbonItems();

			ToolBase tool = GetTool();

			if (tool != null && tool.CanActivate && tool.VisibleResolved && tool.UIElement != null)
			{
				tool.IsActiveTool = true;
			}
		}

		public void DropDown()
		{
			// The ribbon is not expanded first; the drop-down opens only when the tool can
			// activate, is visible and has a UI element.
			ToolBase tool = GetTool();

			if (tool != null && tool.CanActivate && tool.VisibleResolved && tool.UIElement != null)
			{
				PopupToolBase popupTool = tool as PopupToolBase;
				if (popupTool != null)
				{
					popupTool.DropDown();
				}
			}
		}

		protected override void OnEnabledChanged()
		{
			base.OnEnabledChanged();

			if (_gallery != null)
			{
				_gallery.SharedProps.Enabled = Enabled;
			}
		}

		protected override void OnVisibleChanged()
		{
			base.OnVisibleChanged();

			if (_gallery != null)
			{
				_gallery.SharedProps.Visible = Visible;
			}
		}

		#region INativeControl Members

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			// A hidden gallery is neither built nor placed.
			if (Visible)
			{
				UltraToolbarsManager manager = (UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;
				bool isNewTool = false;

				// The tool is rebuilt when it is null after Dispose or already disposed; a live
				// one is reused and only placed again.
				if (_gallery == null || _gallery.Disposed)
				{
					isNewTool = true;
					_gallery = new PopupGalleryTool(Id);
					_gallery.SharedProps.Caption = _text;
					if (_icon != null)
					{
						_gallery.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(_icon, 32, 32);
						_gallery.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(_icon, 16, 16);
					}
					_gallery.SharedProps.DisplayStyle = _icon == null ? ToolDisplayStyle.TextOnlyAlways : ToolDisplayStyle.ImageAndText;
					_gallery.ShowItemText = ShowGalleryItemText.OnAll;
					_gallery.ShowPreviewInRibbon = false;
					_gallery.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
					_gallery.MinPreviewColumns = 1;
					_gallery.MaxPreviewColumns = 1;
					_gallery.MaxDropDownColumns = 1;
					_gallery.SharedProps.Enabled = Enabled;
					_gallery.GalleryToolItemClick += PopupGalleryToolOnGalleryToolItemClick;
					_gallery.AfterToolCloseup += GalleryOnAfterToolCloseup;
					manager.Tools.Add(_gallery);
				}
				// An index of -1 means append at the end of the collection.
				if (index != -1)
				{
					nativeCommandBarItemCollection.Insert(index, _gallery);
				}
				else
				{
					nativeCommandBarItemCollection.Add(_gallery);
				}

				// Items go into the gallery before the groups, because groups only refer to items
				// by key. A reused tool keeps the ones it already has.
				if (isNewTool)
				{
					foreach (IAction item in _items)
					{
						CreateItem(item);
					}
					CreateGroups();
				}
			}
		}

		private void CreateItem(IAction action)
		{
			// Items are keyed by action Id, which is what group item lists refer to; the title
			// also serves as the tooltip.
			var item = _gallery.Items.Add(action.Id);
			item.Title = action.Text;
			item.ToolTipText = action.Text;
			item.Tag = action;
			item.Settings.Appearance.FontData.Bold = DefaultableBoolean.False;
		}

		private void CreateGroups()
		{
			foreach (GroupData g in _groups)
			{
				// Each group gets a filter with the same key that shows only that group.
				var group = _gallery.Groups.Add(g.Id);
				group.Text = g.Text;
				foreach (string item in g.Items)
				{
					group.Items.Add(item);
				}
				var filter = _gallery.GroupFilters.Add(g.Id);
				filter.Text = g.Text;
				filter.Groups.Add(g.Id);
			}
			// The all filter goes to position 0 and holds every group, so groups A and B give the
			// filter order all, A, B.
			var all = _gallery.GroupFilters.Insert(0, AllFilterId);
			all.Text = StringResources.CommandBarPopupGallery_AllFilter;
			foreach (GroupData g in _groups)
			{
				all.Groups.Add(g.Id);
			}
			_gallery.SelectedGroupFilterKey = AllFilterId;
		}

		#endregion

		public override void Dispose()
		{
			if (_gallery != null)
			{
				// Any large and small images are cleared before disposal. Nulling _gallery
				// afterwards makes setters skip the tool and makes Create build a new one.
				if (_gallery.SharedProps.AppearancesLarge != null && _gallery.SharedProps.AppearancesLarge.Appearance.Image != null)
				{
					_gallery.SharedProps.AppearancesLarge.Appearance.Image = null;
				}
				if (_gallery.SharedProps.AppearancesSmall != null && _gallery.SharedProps.AppearancesSmall.Appearance.Image != null)
				{
					_gallery.SharedProps.AppearancesSmall.Appearance.Image = null;
				}
				_gallery.Dispose();
				_gallery = null;
			}
		}

		private static void PopupGalleryToolOnGalleryToolItemClick(object sender, GalleryToolItemEventArgs galleryToolItemEventArgs)
		{
			// Items whose Tag is not an IAction are ignored.
			IAction action = galleryToolItemEventArgs.Item.Tag as IAction;
			if (action != null)
			{
				action.Execute();
			}
		}

		private void GalleryOnAfterToolCloseup(object sender, ToolDropdownEventArgs toolDropdownEventArgs)
		{
			RestoreRibbonItemsState();
		}

		private void RestoreRibbonItemsState()
		{
			if (_ribbonMinimizedState != null)
			{
				_gallery.ToolbarsManager.Ribbon.DisplayMode = _ribbonMinimizedState.Value;
			}
			if (_ribbonGroupCanCollapseState != null)
			{
				IgRibbonGroup ribbonGroup = Parent as IgRibbonGroup;
				if (ribbonGroup != null && ribbonGroup.ControlCreated)
				{
					ribbonGroup.CanCollapse = _ribbonGroupCanCollapseState.Value;
				}
			}

			// Both saved states are cleared, so a later closeup with no expansion before it
			// changes nothing.
			_ribbonMinimizedState = null;
			_ribbonGroupCanCollapseState = null;
		}
	}
}
