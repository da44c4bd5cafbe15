namespace Garletor.TranslationStudio.Common.Statistics
{
	/// <summary>
	/// The display format.
	/// </summary>
	public enum DisplayFormat
	{
		/// <summary>
		/// Show number only.
		/// </summary>
		ShowNumber,
		/// <summary>
		/// Show percentage only.
		/// </summary>
		ShowPercentage,
		/// <summary>
		/// Show both number and percentage.
		/// </summary>
		ShowNumberAndPercentage,
		/// <summary>
		/// The names the project manager view's statistics (025) give the same formats.
		/// </summary>
		Numeric = ShowNumber,
		Count = ShowNumber,
		Percent = ShowPercentage,
		CountAndPercent = ShowNumberAndPercentage
	}
}
