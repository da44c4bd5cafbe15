using Garletor.Core.Api.Events;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>The <see cref="ITranslationMemoryImporter"/> interface.</summary>
	public interface ITranslationMemoryImporter
	{
		/// <summary>Occurs when a batch has been imported.</summary>
		event CancelEventHandler<BatchImportedEventArgs> BatchImported;

		/// <summary>Gets the import settings.</summary>
		/// <value>The import settings.</value>
		ImportSettings ImportSettings {get;}

		/// <summary>Gets the import statistics.</summary>
		/// <value>The import statistics.</value>
		ImportStatistics Statistics {get;}

		/// <summary>The import method.</summary>
		/// <param name="pathToFile">The path to the TMX file.</param>
		void Import(string pathToFile);
	}
}
