namespace Garletor.TranslationStudio.Common.Files.Events
{
	/// <summary>
	/// Enumerates all the active schedule view options
	/// </summary>
	public enum FileListScheduledView
	{
		/// <summary>
		/// None is the zero value, so an unset view reads as None.
		/// </summary>
		None,
		Translator,
		Pjm
	}
}
