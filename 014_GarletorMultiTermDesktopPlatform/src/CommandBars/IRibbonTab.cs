using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A ribbon tab that creates and lists its groups.
	/// </summary>
	public interface IRibbonTab : ICommandBar, ICommandBarItem, IRibbonCustomizationItem
	{
		/// <summary>
		/// The tab's id, which is both its command bar id and its item id.
		/// </summary>
		new string Id { get; }

		string Text { get; set; }

		string KeyTip { get; set; }

		IRibbonGroup CreateRibbonGroup(string id, string text);

		/// <summary>
		/// Creates a group tied to an action.
		/// </summary>
		IRibbonGroup CreateRibbonGroup(string id, string text, ICommandBarAction action);

		IEnumerable<IRibbonGroup> Groups { get; }
	}
}
