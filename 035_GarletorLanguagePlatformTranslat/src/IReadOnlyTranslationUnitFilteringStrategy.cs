namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// A way of reading the units of a memory through a filter; the deleting strategy adds to it.
	/// </summary>
	internal interface IReadOnlyTranslationUnitFilteringStrategy
	{
	}
}
