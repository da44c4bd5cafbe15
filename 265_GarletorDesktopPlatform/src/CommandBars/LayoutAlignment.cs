namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Alignment enumeration. 
	/// </summary>
	public enum LayoutAlignment
	{
		/// <summary>
		/// Default alignment.
		/// </summary>
		Default,
		/// <summary>
		/// Near alignment.
		/// </summary>
		Near,
		/// <summary>
		/// Center alignment.
		/// </summary>
		Center,
		/// <summary>
		/// Far alignment.
		/// </summary>
		Far
	}
}
