// Stand-in for Infragistics' Infragistics.Win.FormattedLinkLabel: the editor showing formatted text with
// links, which raises LinkClicked with the context of the clicked link.
using System;

namespace Infragistics.Win.FormattedLinkLabel
{
	public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);

	public class LinkClickedEventArgs : EventArgs
	{
		public LinkClickedEventArgs(string linkRef, object context)
		{
			LinkRef = linkRef;
			Context = context;
		}

		public string LinkRef { get; }

		/// <summary>What the link was clicked in (a grid cell).</summary>
		public object Context { get; }

		public bool OpenLink { get; set; } = true;
	}

	public class FormattedLinkEditor : EditorWithText
	{
		public event LinkClickedEventHandler LinkClicked;
	}
}
