namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls
{
	/// <summary>
	/// The side of the segments the filter text is searched in.
	/// </summary>
	public enum SearchLocation
	{
		Source,
		Target
	}
}
