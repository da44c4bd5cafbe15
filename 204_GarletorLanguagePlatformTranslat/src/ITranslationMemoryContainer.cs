using System;
using System.Collections.ObjectModel;
using Garletor.Core.Api.Security;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A container of translation memories.
	/// </summary>
	public interface ITranslationMemoryContainer : ISecurityEntity, INamedEntity
	{
		/// <summary>
		/// Deletes this translation memory container.
		/// </summary>
		/// <remarks>Cannot be performed if there are any translation memories
		/// associated with this container.</remarks>
		void Delete();

		/// <summary>
		/// Gets a list of all translation memories in this container.
		/// </summary>
		/// <returns>A read-only collection of translation memories in this container.</returns>
		ReadOnlyCollection<IServerBasedTranslationMemory> GetTranslationMemories();

		/// <summary>
		/// Gets a list of translation memories in this container, filtered by specified status.
		/// </summary>
		/// <param name="statusFilter">A <see cref="TranslationMemoryStatus"/>.</param>
		/// <returns>A list of translation memories as specified by the filter.</returns>
		ReadOnlyCollection<IServerBasedTranslationMemory> GetTranslationMemories(TranslationMemoryStatus statusFilter);

		/// <summary>
		/// Gets the specified have translation memory by Id.
		/// </summary>
		/// <param name="translationMemoryId">The unique translation memory's id.</param>
		/// <returns>The translation memory for the specified Id.</returns>
		IServerBasedTranslationMemory GetTranslationMemory(Guid translationMemoryId);

		/// <summary>
		/// Gets the specified translation memory by name.
		/// </summary>
		/// <param name="translationMemoryName">The translation memory name.</param>
		/// <returns>The translation memory with the specified name or null if not found.</returns>
		IServerBasedTranslationMemory GetTranslationMemory(string translationMemoryName);

		/// <summary>
		/// Creates a new translation memory within this container.
		/// </summary>
		/// <param name="organizationId">Id of the organisation to contain the new translation memory.</param>
		/// <param name="name">Name of the new translation memory.</param>
		/// <param name="description">Description of the new translation memory.</param>
		/// <param name="sourceLanguage">The source language of the new translation memory.</param>
		/// <param name="targetLanguage">The target language of the new translation memory.</param>
		/// <returns>The new translation memory.</returns>
		IServerBasedTranslationMemory CreateServerBasedTranslationMemory(Guid organizationId, string name, string description, Language sourceLanguage, Language targetLanguage);

		/// <summary>
		/// Creates a new translation memory within this container.
		/// </summary>
		/// <param name="organizationId">Id of the organisation to contain the new translation memory.</param>
		/// <param name="name">Name of the new translation memory.</param>
		/// <param name="description">Description of the new translation memory.</param>
		/// <param name="sourceLanguage">The source language of the new translation memory.</param>
		/// <param name="targetLanguage">The target language of the new translation memory.</param>
		/// <param name="fieldGroupTemplateId">The id of the translation memory "field group template" to use for the new translation memory.</param>
		/// <param name="languageResourceGroupTemplateId">The id of the translation memory "language resource group template" to use for the new translation memory.</param>
		/// <param name="isProjectTranslationMemory">True to signify that the newly created translation memory will be used for project translation purposes otherwise false.</param>
		/// <returns>The new translation memory.</returns>
		IServerBasedTranslationMemory CreateServerBasedTranslationMemory(Guid organizationId, string name, string description, Language sourceLanguage, Language targetLanguage, Guid fieldGroupTemplateId, Guid languageResourceGroupTemplateId, bool isProjectTranslationMemory);

		/// <summary>
		/// Creates a new translation memory within this container.
		/// </summary>
		/// <param name="organizationId">Id of the organisation to contain the new translation memory.</param>
		/// <param name="translationMemorySetup">The <see cref="TranslationMemorySetup"/> for the new translation memory.</param>
		/// <returns>The new translation memory.</returns>
		IServerBasedTranslationMemory CreateServerBasedTranslationMemory(Guid organizationId, TranslationMemorySetup translationMemorySetup);

		/// <summary>
		/// Creates a new translation memory within this container.
		/// </summary>
		/// <param name="organizationId">Id of the organisation to contain the new translation memory.</param>
		/// <param name="translationMemorySetup">The <see cref="TranslationMemorySetup"/> for the new translation memory.</param>
		/// <param name="fieldGroupTemplateId">The id of the translation memory "field group template" to use for the new translation memory.</param>
		/// <param name="languageResourceGroupTemplateId">The id of the translation memory "language resource group template" to use for the new translation memory.</param>
		/// <param name="isProjectTranslationMemory">True to signify that the newly created translation memory will be used for project translation purposes otherwise false.</param>
		/// <returns>The new translation memory.</returns>
		IServerBasedTranslationMemory CreateServerBasedTranslationMemory(Guid organizationId, TranslationMemorySetup translationMemorySetup, Guid fieldGroupTemplateId, Guid languageResourceGroupTemplateId, bool isProjectTranslationMemory);
	}
}
