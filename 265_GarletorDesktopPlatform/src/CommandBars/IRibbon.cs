using System.Collections.Generic;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Encapsulates all controls inside the ribbon
	/// </summary>
	public interface IRibbon : ICommandBar
	{
		/// <summary>
		/// Collection of tabs that make the ribbon
		/// </summary>
		IEnumerable<IRibbonTab> Tabs { get; }

		/// <summary>
		/// Currently selected tab
		/// </summary>
		IRibbonTab SelectedTab { get; set; }

		/// <summary>
		/// Returns the tab at the path specified
		/// </summary>
		/// <param name="path">The path to the tab required</param>
		/// <returns>The tab, or null if not found</returns>
		IRibbonTab FindRibbonTabByPath(string path);
	}
}
