namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents an intellisense preference.
	/// </summary>
	public interface IIntellisensePreference
	{
		/// <summary>
		/// Gets the preference id.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Resets the preference to its default values.
		/// </summary>
		void ResetToDefaults();

		/// <summary>
		/// Gets or sets whether the preference is enabled.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Gets or sets the priority.
		/// </summary>
		int Priority { get; set; }
	}
}
