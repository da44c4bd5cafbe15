// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.PopupGalleryTool and its items, groups and
// group filters: a popup of items the user picks from, shown by group.
using System;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum ShowGalleryItemText { Default, Always, OnAll }

	public class PopupGalleryTool : PopupToolBase
	{
		public PopupGalleryTool(string key) : base(key)
		{
		}

		public GalleryToolItemCollection Items { get; private set; } = new GalleryToolItemCollection();

		public GalleryToolItemGroupCollection Groups { get; private set; } = new GalleryToolItemGroupCollection();

		public GalleryToolItemGroupFilterCollection GroupFilters { get; private set; } = new GalleryToolItemGroupFilterCollection();

		public ShowGalleryItemText ShowItemText { get; set; }

		public bool ShowPreviewInRibbon { get; set; }

		public int MinPreviewColumns { get; set; }

		public int MaxPreviewColumns { get; set; }

		public int MaxDropDownColumns { get; set; }

		public string SelectedGroupFilterKey { get; set; }

		/// <summary>
		/// Nothing in this stub raises this event. The real tool raises it when the user clicks a
		/// gallery item.
		/// </summary>
		public event GalleryToolItemEventHandler GalleryToolItemClick;

		protected override void OnInstanceCreated(ToolBase root)
		{
			var gallery = (PopupGalleryTool)root;
			Items = gallery.Items;
			Groups = gallery.Groups;
			GroupFilters = gallery.GroupFilters;
		}
	}

	public class GalleryToolItemSettings
	{
		private AppearanceBase _appearance;

		public AppearanceBase Appearance => _appearance ?? (_appearance = new Infragistics.Win.Appearance());
	}

	public class GalleryToolItem : KeyedSubObjectBase
	{
		public GalleryToolItem(string key) : base(key)
		{
		}

		public string Title { get; set; }

		public string ToolTipText { get; set; }

		public GalleryToolItemSettings Settings { get; } = new GalleryToolItemSettings();
	}

	public class GalleryToolItemCollection : KeyedSubObjectsCollectionBase
	{
		public GalleryToolItem this[int index] => (GalleryToolItem)GetItem(index);

		public GalleryToolItem this[string key] => (GalleryToolItem)GetItem(key);

		public GalleryToolItem Add(string key)
		{
			var item = new GalleryToolItem(key);
			InternalAdd(item);
			return item;
		}

		public int Add(GalleryToolItem item) => InternalAdd(item);

		public void RemoveAt(int index) => InternalRemoveAt(index);

		public void Clear() => InternalClear();
	}

	public class GalleryToolItemGroup : KeyedSubObjectBase
	{
		public GalleryToolItemGroup(string key) : base(key)
		{
		}

		public string Text { get; set; }

		public GalleryToolItemCollection Items { get; } = new GalleryToolItemCollection();
	}

	public class GalleryToolItemGroupCollection : KeyedSubObjectsCollectionBase
	{
		public GalleryToolItemGroup this[int index] => (GalleryToolItemGroup)GetItem(index);

		public GalleryToolItemGroup this[string key] => (GalleryToolItemGroup)GetItem(key);

		public GalleryToolItemGroup Add(string key)
		{
			var group = new GalleryToolItemGroup(key);
			InternalAdd(group);
			return group;
		}

		public void Clear() => InternalClear();
	}

	public class GalleryToolItemGroupFilter : KeyedSubObjectBase
	{
		public GalleryToolItemGroupFilter(string key) : base(key)
		{
		}

		public string Text { get; set; }

		/// <summary>The keys of the groups the filter shows.</summary>
		public GroupKeysCollection Groups { get; } = new GroupKeysCollection();
	}

	public class GroupKeysCollection : List<string>
	{
	}

	public class GalleryToolItemGroupFilterCollection : KeyedSubObjectsCollectionBase
	{
		public GalleryToolItemGroupFilter this[int index] => (GalleryToolItemGroupFilter)GetItem(index);

		public GalleryToolItemGroupFilter this[string key] => (GalleryToolItemGroupFilter)GetItem(key);

		public GalleryToolItemGroupFilter Add(string key) => Insert(Count, key);

		public GalleryToolItemGroupFilter Insert(int index, string key)
		{
			var filter = new GalleryToolItemGroupFilter(key);
			InternalInsert(index, filter);
			return filter;
		}

		public void Clear() => InternalClear();
	}
}
