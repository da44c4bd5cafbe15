namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// An item containing inside the specified control that derives from System.Windows.Forms.Control
	/// </summary>
	public interface ICommandBarControl:ICommandBarItem
	{
		/// <summary>
		/// Control's name
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Automatically set the size of the underlying control
		/// </summary>
		bool AutoSize { get; set; }

		/// <summary>
		/// Control's width, in pixels
		/// </summary>
		int Width { get; set; }

		/// <summary>
		/// Whether the control takes up all of the unoccupied space in the command bar or in the menu
		/// </summary>
		bool Spring { get; set; }

		/// <summary>
		/// The control contained inside the current command bar item. The control must derive from System.Windows.Forms.Control 
		/// </summary>
		System.Windows.Forms.Control Control { get; }

	}
}
