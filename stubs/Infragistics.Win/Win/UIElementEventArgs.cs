// Stand-in for Infragistics' Infragistics.Win.UIElementEventArgs and its handler.
using System;

namespace Infragistics.Win
{
	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	public class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element)
		{
			Element = element;
		}

		public UIElement Element { get; }
	}
}
