namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents an item that provides auto-suggest entries.
	/// </summary>
	public interface IAutoSuggestItem
	{
		/// <summary>
		/// Gets or sets the name of the item.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the preference of the item.
		/// </summary>
		IIntellisensePreference Preference { get; set; }

		/// <summary>
		/// Gets or sets whether the item is enabled.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Gets or sets the priority of the item.
		/// </summary>
		int Priority { get; set; }
	}
}
