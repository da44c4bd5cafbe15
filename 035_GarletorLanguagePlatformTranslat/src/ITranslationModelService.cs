namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// The translation model service; its calls are those of <see cref="ITranslationModelServiceAsync"/>.
	/// </summary>
	public interface ITranslationModelService
	{
	}
}
