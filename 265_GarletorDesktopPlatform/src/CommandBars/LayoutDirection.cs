namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Layout direction enumeration. 
	/// </summary>
	public enum LayoutDirection
	{
		/// <summary>
		/// Vertical layout.
		/// </summary>
		Vertical,
		/// <summary>
		/// Horizontal layout.
		/// </summary>
		Horizontal
	}
}
