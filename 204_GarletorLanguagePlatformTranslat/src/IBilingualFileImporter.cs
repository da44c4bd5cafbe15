using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Interface for all bilingual file importers
	/// </summary>
	public interface IBilingualFileImporter : ITranslationMemoryImporter
	{
		/// <summary>
		/// Gets / sets the filter manager to be used throughout the import process
		/// </summary>
		IFilterManager FilterManager { get; set; }
	}
}
