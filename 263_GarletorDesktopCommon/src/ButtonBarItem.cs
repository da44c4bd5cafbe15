using System.Drawing;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// One choice of a <see cref="ButtonBar"/> button: the button shows the active item of its
	/// <see cref="ButtonBarItemGroup"/>, and the group's other items drop down beside it.
	/// </summary>
	public class ButtonBarItem
	{
		public ButtonBarItem()
		{
		}

		public ButtonBarItem(string name, Icon icon, string toolTip, string statusLine, object tag)
		{
			Name = name;
			Icon = icon;
			ToolTip = toolTip;
			StatusLine = statusLine;
			Tag = tag;
		}

		public string Name { get; set; }

		/// <summary>
		/// Drawn at 32 pixels on the button and at 16 in the overflow menu.
		/// </summary>
		public Icon Icon { get; set; }

		public string ToolTip { get; set; }

		public string StatusLine { get; set; }

		/// <summary>
		/// Data of the caller's own; <see cref="ButtonBar.FindByTag"/> finds items by it.
		/// </summary>
		public object Tag { get; set; }

		/// <summary>
		/// The group the item was added to, or null.
		/// </summary>
		public ButtonBarItemGroup Group { get; internal set; }
	}
}
