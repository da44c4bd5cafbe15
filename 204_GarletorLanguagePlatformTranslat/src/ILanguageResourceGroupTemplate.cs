namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A named set of language resources that translation memories share.
	/// </summary>
	public interface ILanguageResourceGroupTemplate : ILanguageResourceGroup, INamedEntity
	{
	}
}
