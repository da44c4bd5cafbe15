using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Interface getting the translation provider plugin id.
	/// </summary>
	public interface IPluginBasedTranslationProvider : ITranslationProvider
	{
		/// <summary>
		/// Gets the plugin factory id.
		/// </summary>
		string PluginFactoryId { get;}
	}
}
