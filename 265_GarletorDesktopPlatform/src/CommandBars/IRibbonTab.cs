using System.Collections.Generic;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A ribbon tab; its Groups are the ribbon groups laid out within it.
	/// </summary>
	public interface IRibbonTab : ICommandBar, ICommandBarItem
	{
		/// <summary>
		/// The text displayed for this tab
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// The string that identifies the item for keytip support
		/// </summary>
		string KeyTip { get; set; }

		/// <summary>
		/// Gets a list of groups which belong to this ribbon tab
		/// </summary>
		IEnumerable<IRibbonGroup> Groups { get; }

		/// <summary>
		/// Creates a ribbon group for this tab; the caller adds it.
		/// </summary>
		IRibbonGroup CreateRibbonGroup(string id, string text);
	}
}
