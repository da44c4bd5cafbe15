namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion
{
	/// <summary>
	/// Declared in a plug-in with <see cref="AICompanionFactoryAttribute"/>.
	/// </summary>
	public interface IAICompanionFactory
	{
		IAICompanion GetAICompanion();
	}
}
