using System.Globalization;
using System.IO;
using Garletor.Enterprise.Api.Connection;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi.Extensions;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The translation provider manager. An implementation of this interface is used to
	/// manage all the translation providers.
	/// </summary>
	public interface ITranslationProviderManager
	{
		/// <summary>
		/// Connects to a given translation provider server <see cref="ITranslationProviderServer"/> using
		/// the provided server connection instance.
		/// </summary>
		/// <param name="connection">The server connection.</param>
		/// <returns>Translation provider server.</returns>
		ITranslationProviderServer Connect(IServerConnection connection);

		/// <summary>
		/// Open a server based translation memory <see cref="IServerBasedTranslationMemory"/>.
		/// </summary>
		/// <param name="connection">Server connection.</param>
		/// <param name="translationMemoryId">A unique id of the translation memory.</param>
		/// <returns>
		/// Server based translation memory <see cref="IServerBasedTranslationMemory"/> instance
		/// if one was found or null otherwise.
		/// </returns>
		IServerBasedTranslationMemory OpenServerBasedTranslationMemory(IServerConnection connection, System.Guid translationMemoryId);

		/// <summary>
		/// Open a server based translation memory <see cref="IServerBasedTranslationMemory"/>.
		/// </summary>
		/// <param name="connection">Server connection.</param>
		/// <param name="translationMemoryId">A unique id of the translation memory.</param>
		/// <param name="name">Name of the translation memory.</param>
		/// <param name="organizationId">A unique id of the organization container.</param>
		/// <returns>
		/// Server based translation memory <see cref="IServerBasedTranslationMemory"/> instance
		/// if one was found or null otherwise.
		/// </returns>
		IServerBasedTranslationMemory OpenServerBasedTranslationMemory(IServerConnection connection, System.Guid translationMemoryId, string name, System.Guid organizationId);

		/// <summary>
		/// Open a file based translation memory <see cref="IFileBasedTranslationMemory"/>.
		/// Any corruption detected in the associated database will be automatically corrected.
		/// </summary>
		/// <param name="pathToFile">The path to the translation memory file.</param>
		/// <returns>
		/// File based translation memory <see cref="IFileBasedTranslationMemory"/> instance
		/// if one was found at the specified path or null otherwise.
		/// </returns>
		IFileBasedTranslationMemory OpenFileBasedTranslationMemory(string pathToFile);

		/// <summary>
		/// Open a file based translation memory <see cref="IFileBasedTranslationMemory"/>.
		/// </summary>
		/// <param name="pathToFile">The path to the translation memory file.</param>
		/// <param name="valididate">Set to false to disable corruption detection and correction.</param>
		/// <returns>
		/// File based translation memory <see cref="IFileBasedTranslationMemory"/> instance
		/// if one was found at the specified path or null otherwise.
		/// </returns>
		IFileBasedTranslationMemory OpenFileBasedTranslationMemory(string pathToFile, bool valididate);

		/// <summary>
		/// Creates a file based translation memory <see cref="IFileBasedTranslationMemory"/>.
		/// </summary>
		/// <param name="filePath">The path to where the new file should be created.</param>
		/// <param name="description">A description of the translation memory.</param>
		/// <param name="sourceLanguage">Source language to be associated with this translation memory.</param>
		/// <param name="targetLanguage">Target language to be associated with this translation memory.</param>
		/// <param name="indexes">The fuzzy indexes to be added to the new translation memory.</param>
		/// <param name="recognizers">The recognizers.</param>
		/// <returns>
		/// New file based translation memory instance <see cref="IFileBasedTranslationMemory"/>.
		/// </returns>
		IFileBasedTranslationMemory CreateFileBasedTranslationMemory(string filePath, string description, 
			CultureInfo sourceLanguage, CultureInfo targetLanguage, FuzzyIndexes indexes, BuiltinRecognizers recognizers);

		/// <summary>
		/// Creates a file based LanguageResourceGroup <see cref="IFileBasedLanguageResourceGroupTemplate"/>.
		/// </summary>
		/// <returns>The new file based language resource group template.</returns>
		IFileBasedLanguageResourceGroupTemplate CreateFileBasedLanguageResourceGroupTemplate();

		/// <summary>
		/// Opens a file based LanguageResourceGroup <see cref="IFileBasedLanguageResourceGroupTemplate"/>.
		/// Any corruption detected in the associated database will be automatically corrected.
		/// </summary>
		/// <param name="pathToFile">The path to the language resource group file.</param>
		/// <returns>
		/// File based language resource group <see cref="IFileBasedLanguageResourceGroupTemplate"/> instance
		/// if one was found at the specified path or null otherwise.
		/// </returns>
		IFileBasedLanguageResourceGroupTemplate OpenFileBasedLanguageResourceGroupTemplate(string pathToFile);

		/// <summary>
		/// Creates a translation provider cascade.
		/// </summary>
		/// <param name="id">The id. It can be a <c>null</c> reference. In fact, it is
		/// recommended that this parameter be set to a <c>null</c> reference in general. The same applies
		/// to the name parameter.</param>
		/// <param name="name">The name. It can be a <c>null</c> reference, see also the comments with
		/// the id parameter.</param>
		/// <param name="languagePair">Source and target language to be used by the translation cascade.</param>
		/// <returns>The new translation provider cascade.</returns>
		ITranslationProviderCascade CreateTranslationProviderCascade(System.Guid id, string name, LanguagePair languagePair);

		/// <summary>
		/// Creates a translation memory template.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The new translation memory template.</returns>
		ITranslationMemoryTemplate CreateTranslationMemoryTemplate(string name);

		/// <summary>
		/// Opens a translation memory template.
		/// </summary>
		/// <param name="pathToFile">The path to the template file.</param>
		/// <returns>The translation memory template found at given path or null if no template was found.</returns>
		ITranslationMemoryTemplate OpenTranslationMemoryTemplate(string pathToFile);

		/// <summary>
		/// Gets all registered plugin translation provider factories.
		/// </summary>
		ITranslationProviderFactory[] TranslationProviderFactories { get;}

		/// <summary>
		/// Creates a <see cref="IMachineTranslationServerConnection"/>.
		/// </summary>
		/// <returns>Instance of the <see cref="IMachineTranslationServerConnection"/>.</returns>
		IMachineTranslationServerConnection CreateMachineTranslationServerConnection();

		/// <summary>
		/// Connects to a <see cref="IMachineTranslationServer"/>.
		/// </summary>
		/// <param name="serverConnection">The server connection <see cref="IMachineTranslationServerConnection"/>.</param>
		/// <param name="languageDirection">Target language direction for <see cref="IMachineTranslationServer"/>.</param>
		/// <returns>Instance of the <see cref="IMachineTranslationServer"/>.</returns>
		IMachineTranslationServer Connect(IMachineTranslationServerConnection serverConnection,
										  LanguagePair languageDirection);

		/// <summary>
		/// Gets the DefaultLanguageResourceProvider.
		/// </summary>
		IDefaultLanguageResourceProvider GetDefaultLanguageResourceProvider();
	}
}
