using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Group of items inside a ribbon tab. Layout settings are preferences that the host may adapt.
	/// </summary>
	public interface IRibbonGroup : ICommandBar , ICommandBarItem
	{
		/// <summary>
		/// The text displayed in the title area of the ribbon group, below the command bars
		/// in the group
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// Preferred layout direction for the command bar items inside the group
		/// </summary>
		LayoutDirection LayoutDirection { get; set; }

		/// <summary>
		/// Preferred layout alignment for the command bar items inside the group
		/// </summary>
		LayoutAlignment LayoutAlignment { get; set; }
	}
}
