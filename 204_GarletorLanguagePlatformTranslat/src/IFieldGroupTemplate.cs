namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A named set of fields that translation memories share.
	/// </summary>
	public interface IFieldGroupTemplate : IFieldGroup
	{
	}
}
