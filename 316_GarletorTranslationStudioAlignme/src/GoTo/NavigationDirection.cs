namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
	/// <summary>
	/// Direction on which to navigate.
	/// </summary>
	public enum NavigationDirection
	{
		/// <summary>
		/// Search for the next match data.
		/// </summary>
		Next,

		/// <summary>
		/// Search for the previous match data.
		/// </summary>
		Previous,
	}
}
