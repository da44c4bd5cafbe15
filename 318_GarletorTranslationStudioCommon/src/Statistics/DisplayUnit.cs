namespace Garletor.TranslationStudio.Common.Statistics
{
	/// <summary>
	/// The unit to show total count.
	/// </summary>
	public enum DisplayUnit
	{
		/// <summary>
		/// Show total number of words.
		/// </summary>
		Words,
		/// <summary>
		/// Show total number of characters.
		/// </summary>
		Characters,
		/// <summary>
		/// Show total number of segments.
		/// </summary>
		Segments,
	}
}
