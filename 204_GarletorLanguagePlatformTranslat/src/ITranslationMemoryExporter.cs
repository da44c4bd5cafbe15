using Garletor.Core.Api.Events;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi {
	/// <summary>The <see cref="ITranslationMemoryExporter"/> interface.</summary>
	public interface ITranslationMemoryExporter
	{
		/// <summary>Occurs when a batch has been exported.</summary>
		event CancelEventHandler<BatchExportedEventArgs> BatchExported;

		/// <summary>Gets and sets the batch size.</summary>
		/// <value>The batch size.</value>
		int BatchSize {get; set;}

		/// <summary>Gets and sets the filter expression.</summary>
		/// <value>The filter.</value>
		FilterExpression Filter {get; set;}

		/// <summary>
		/// Gets the path of the exported TMX file.
		/// </summary>
		string TmxFilePath { get; }

		/// <summary>
		/// Starts the export.
		/// </summary>
		void Export();
	}
}
