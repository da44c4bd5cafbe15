using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A BarButton that can hold text.
	/// </summary>
	public class CommandBarButton : CommandBarButtonBase
	{
		/// <summary>
		/// Constructs an empty command bar button.
		/// </summary>
		public CommandBarButton(IContainer container) : base(container)
		{
		}

		/// <summary>
		/// Constructs a button.
		/// </summary>
		public CommandBarButton (string text) : base(text)
		{
		}

		/// <summary>
		/// Constructs a menu item.
		/// </summary>
		public CommandBarButton(string text, EventHandler clickHandler) : base(text)
		{
			Click += clickHandler;
		}

		/// <summary>
		/// Constructs a button.
		/// </summary>
		public CommandBarButton(string text, Keys shortcut) : base(text)
		{
			Shortcut = shortcut;
		}

		/// <summary>
		/// Constructs a button.
		/// </summary>
		public CommandBarButton(string text, EventHandler clickHandler, Keys shortcut) : base(text)
		{
			Click += clickHandler;
			Shortcut = shortcut;
		}

		/// <summary>
		/// Constructs a button with an icon.
		/// </summary>
		public CommandBarButton(Icon icon, string text, EventHandler clickHandler) : base(icon, text)
		{
			Click += clickHandler;
		}

		/// <summary>
		/// Constructs a button with an icon.
		/// </summary>
		public CommandBarButton(Icon icon, string text, EventHandler clickHandler, Keys shortcut) : base(icon, text)
		{
			Click += clickHandler;
			Shortcut = shortcut;
		}

		/// <summary>
		/// Constructs a menu item with an icon.
		/// </summary>
		public CommandBarButton(string text, Icon icon, Keys shortcut) : base(icon, text)
		{
			// Makes the same base call as the Icon-first overloads; only the order of text and
			// icon in the signature differs.
			Shortcut = shortcut;
		}

		/// <summary>
		/// Constructs a menu item with an icon.
		/// </summary>
		public CommandBarButton(string text, Icon icon, Keys shortcut, EventHandler clickHandler) : base(icon, text)
		{
			Shortcut = shortcut;
			Click += clickHandler;
		}

		/// <summary>
		/// Constructs a menu item with an icon, tooltip and statusline.
		/// </summary>
		public CommandBarButton(Icon icon, string text, string tooltip, string statusline, EventHandler clickHandler, Keys shortcut) : base(icon, text, tooltip, statusline)
		{
			// The tooltip and status text go to the base constructor. The handler and shortcut are
			// set after it has run.
			Click += clickHandler;
			Shortcut = shortcut;
		}

		/// <summary>
		/// Provides a string representation of this control.
		/// </summary>
		public override string ToString()
		{
			// Text "Open" gives "Button(Open)".
			return "Button(" + Text + ")";
		}
	}
}
