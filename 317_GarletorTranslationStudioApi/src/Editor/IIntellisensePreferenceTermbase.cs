namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents the termbase intellisense preference: whether the terms of the termbases are suggested, and their
	/// priority.
	/// </summary>
	public interface IIntellisensePreferenceTermbase : IIntellisensePreference
	{
	}
}
