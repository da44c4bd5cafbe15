using System.Collections.ObjectModel;
using System.Drawing;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// The items behind one <see cref="ButtonBar"/> button. A group of one item with no name is
	/// shown in the overflow menu as that item alone, otherwise as a submenu under the group's name.
	/// </summary>
	public class ButtonBarItemGroup : Collection<ButtonBarItem>
	{
		private ButtonBarItem _activeItem;

		public ButtonBarItemGroup()
		{
		}

		public ButtonBarItemGroup(string name, Icon icon)
		{
			Name = name;
			Icon = icon;
		}

		public string Name { get; set; }

		public Icon Icon { get; set; }

		/// <summary>
		/// The item the button shows; the first item until another is chosen.
		/// </summary>
		public ButtonBarItem ActiveItem
		{
			get { return _activeItem != null && Contains(_activeItem) ? _activeItem : (Count > 0 ? this[0] : null); }
			set { _activeItem = value; }
		}

		protected override void InsertItem(int index, ButtonBarItem item)
		{
			base.InsertItem(index, item);
			item.Group = this;
		}

		protected override void SetItem(int index, ButtonBarItem item)
		{
			this[index].Group = null;
			base.SetItem(index, item);
			item.Group = this;
		}

		protected override void RemoveItem(int index)
		{
			this[index].Group = null;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (ButtonBarItem item in this)
			{
				item.Group = null;
			}
			base.ClearItems();
		}
	}
}
