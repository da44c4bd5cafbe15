using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents the AutoText intellisense preference.
	/// </summary>
	public interface IIntellisensePreferenceAutoText : IIntellisensePreference
	{
		/// <summary>
		/// Gets or sets the AutoText entries.
		/// </summary>
		String AutoTextEntries { get; set; }

		/// <summary>
		/// Gets the default AutoText entries.
		/// </summary>
		String AutoTextEntriesDefault { get; }
	}
}
