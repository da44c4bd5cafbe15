namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A status bar progress indicator that can be used by plug-ins
	/// </summary>
	public interface IStatusProgressBar:ICommandBarItem
	{
		/// <summary>
		/// The width, in pixels of the progress bar
		/// </summary>
		int Width { get; set; }

		/// <summary>
		/// The current level of the progress indicator.
		/// It must be a value between 0 and MaximumValue
		/// </summary>
		int Value { get; set; }

		/// <summary>
		/// The highest value that the progress indicator can possibly have
		/// </summary>
		int MaximumValue { get; set; }
	}
}
