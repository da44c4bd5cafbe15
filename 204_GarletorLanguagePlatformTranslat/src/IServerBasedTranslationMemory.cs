using Garletor.Enterprise.Api.Client;
using Garletor.Enterprise.Api.Connection;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{

	/// <summary>
	/// Server based translation memory.
	/// </summary>
	public interface IServerBasedTranslationMemory : ITranslationMemory
	{
		/// <summary>
		/// Indicates if the TM is reindexing
		/// </summary>
		/// <value>
		/// True if the TM is currently re-indexing statistics
		/// </value>
		bool IsReindexing {get;}

		/// <summary>
		/// Indicates if the TM is recomputing
		/// </summary>
		/// <value>
		/// True if the TM is currently re-computing statistics
		/// </value>
		bool IsRecomputing {get;}

		/// <summary>
		/// Gets and sets the connection for this translation memory
		/// </summary>
		/// <value>
		/// The connection.
		/// </value>
		IServerConnection ServerConnection {get; set;}


		/// <summary>
		/// Gets the organization with which this translation memory is associated.
		/// </summary>
		/// <value>The organization.</value>
		IOrganization Organization {get;}

		/// <summary>
		/// Gets the id of the organization containing this translation memory.
		/// </summary>
		/// <value>The organization id.</value>
		System.Guid OrganizationId {get;}

		/// <summary>
		/// Gets this translation memory's container.
		/// </summary>
		/// <value>The container.</value>
		ITranslationMemoryContainer Container {get;}

		/// <summary>
		/// Gets and sets field group template instance for this translation memory.
		/// </summary>
		/// <value>Instance of the FieldGroup.</value>
		IFieldGroupTemplate FieldGroupTemplate {get; set;}

		/// <summary>
		/// Gets and sets language resource group for this translation memory.
		/// </summary>
		/// <value>The language resource group.</value>
		IServerBasedLanguageResourceGroupTemplate LanguageResourceGroupTemplate {get;set;}

		/// <summary>
		/// Flag to indicate if the TM is for translation project use.
		/// </summary>
		bool IsProjectTranslationMemory {get;}

		/// <summary>
		/// Creates an asynchronous importer.
		/// </summary>
		/// <param name="settings">The settings for the new importer.</param>
		/// <param name="chunkSize">A nullable chunk size.</param>
		/// <returns>An asynchronous importer.</returns>
		ITranslationMemoryImporter CreateAsynchronousImporter(ImportSettings settings, int? chunkSize);

		/// <summary>
		/// Creates an asynchronous exporter.
		/// </summary>
		/// <param name="tmxFilePath">The TMX file path.</param>
		/// <returns>An asynchronous exporter.</returns>
		ITranslationMemoryExporter CreateAsynchronousExporter(string tmxFilePath);

		/// <summary>
		/// Asynchronously recomputes the statistics on a translation memory, the statistics 
		/// will be recomputed synchronously however once the method returns.
		/// </summary>
		void AsyncRecomputeStatistics();

		/// <summary>
		/// Asynchronously re-indexes the statistics on a translation memory, the statistics 
		/// will be re-indexed synchronously however once the method returns.
		/// </summary>
		void AsyncReindexStatistics();
	}
}
