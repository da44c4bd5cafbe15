using System;
using System.Collections.ObjectModel;
using Garletor.Core.Globalization;
using Garletor.Enterprise.Api.Connection;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A server providing translation providers, managed remotely
	/// via a server connection.
	/// </summary>
	public interface ITranslationProviderServer
	{
		/// <summary>
		/// Gets the server connection.
		/// </summary>
		/// <value>The server connection.</value>
		IServerConnection ServerConnection { get;}

		/// <summary>
		/// Creates a new database server.
		/// </summary>
		/// <param name="name">Name of the database.</param>
		/// <param name="description">Description for the database server.</param>
		/// <param name="databaseServerName">Name of the database server instance.</param>
		/// <param name="provider">The database provider to use (e.g. SQL Server).</param>
		/// <returns>The new database server.</returns>
		IDatabaseServer CreateDatabaseServer(string name, string description, string databaseServerName, string provider);

		/// <summary>
		/// Creates a new database server.
		/// </summary>
		/// <param name="organizationId">Id of the organization to contain the new database server.</param>
		/// <param name="name">Name of the database.</param>
		/// <param name="description">Description for the database server.</param>
		/// <param name="databaseServerName">Name of the database server instance.</param>
		/// <param name="provider">The database provider to use (e.g. SQL Server).</param>
		/// <returns>The new database server.</returns>
		IDatabaseServer CreateDatabaseServer(Guid organizationId, string name, string description, string databaseServerName, string provider);

		/// <summary>
		/// Gets a database server object.
		/// </summary>
		/// <param name="databaseServerId">The unique entity id.</param>
		/// <returns>The database server or null if not found.</returns>
		IDatabaseServer GetDatabaseServer(Guid databaseServerId);

		/// <summary>
		/// Gets a database server object.
		/// </summary>
		/// <param name="databaseServerId">The unique entity id.</param>
		/// <param name="orgId">The organisation Guid.</param>
		/// <param name="parentId">The parents Guid.</param>
		/// <returns>The database server or null if not found.</returns>
		IDatabaseServer GetDatabaseServer(Guid databaseServerId, Guid orgId, Guid parentId);

		/// <summary>
		/// Returns database servers for organization.
		/// </summary>
		/// <param name="organizationId">A unique id of the organization.</param>
		/// <returns>A read only collection of database servers or an empty collection if non were found.</returns>
		ReadOnlyCollection<IDatabaseServer> GetDatabaseServers(Guid organizationId);

		/// <summary>
		/// Gets a list of Translation Memory containers for the organisation.
		/// </summary>
		/// <param name="organization">The organisation Guid.</param>
		/// <returns>The collection of containers.</returns>
		ReadOnlyCollection<ITranslationMemoryContainer> GetContainers(Guid organization);

		/// <summary>
		/// Gets the specified container.
		/// </summary>
		/// <param name="containerId">The container id.</param>
		/// <returns>The container.</returns>
		[Obsolete("This method has been deprecated in favour of GetContainer(Guid, Guid, Guid)")]
		ITranslationMemoryContainer GetContainer(Guid containerId);

		/// <summary>
		/// Gets the specified container.
		/// </summary>
		/// <param name="containerId">The container id.</param>
		/// <param name="orgId">The organisation Guid.</param>
		/// <param name="parentId">The parents Guid.</param>
		/// <returns>The container.</returns>
		ITranslationMemoryContainer GetContainer(Guid containerId, Guid orgId, Guid parentId);

		/// <summary>
		/// Gets the specified translation memory by Id.
		/// </summary>
		/// <param name="translationMemoryId">The unique translation memory's id.</param>
		/// <returns>The translation memory for the specified Id.</returns>
		IServerBasedTranslationMemory GetTranslationMemory(Guid translationMemoryId);

		/// <summary>
		/// Gets the specified translation memory by Id.
		/// </summary>
		/// <param name="translationMemoryId">The unique translation memory's id.</param>
		/// <param name="orgId">The organisation Guid.</param>
		/// <returns>The translation memory for the specified Id.</returns>
		IServerBasedTranslationMemory GetTranslationMemory(Guid translationMemoryId, Guid orgId);

		/// <summary>
		/// Gets the specified translation memory by name and organization.
		/// </summary>
		/// <param name="translationMemoryId">The unique translation memory's id.</param>
		/// <param name="name">The translation memory's name.</param>
		/// <param name="organizationId">The translation memory's organiszatuion.</param>
		/// <returns>The translation memory for the specified name and organization.</returns>
		IServerBasedTranslationMemory GetTranslationMemory(Guid translationMemoryId, string name, Guid organizationId);

		/// <summary>
		/// Gets all available translation memories.
		/// </summary>
		/// <param name="organization">The organisation Guid.</param>
		/// <returns>
		/// Collection on translation memories for the specified organization.
		/// </returns>
		ReadOnlyCollection<IServerBasedTranslationMemory> GetTranslationMemories(Guid organization);

		/// <summary>
		/// Gets translation provider cascade for the specified cascade id.
		/// </summary>
		/// <param name="cascadeId">The unique translation provider cascade id.</param>
		/// <returns>
		/// The translation provider cascade for the specified cascade id or null if no matching
		/// cascade is found.
		/// </returns>
		ITranslationProviderCascade GetTranslationProviderCascade(Guid cascadeId);

		/// <summary>
		/// Gets all available translation provider cascades.
		/// </summary>
		/// <param name="organization">The organisation Guid.</param>
		/// <returns>
		/// Collection of translation provider cascades for the specified organization or an empty collection
		/// if none were found.
		/// </returns>
		ReadOnlyCollection<ITranslationProviderCascade> GetTranslationProviderCascades(Guid organization);

		/// <summary>
		/// Creates a new translation provider cascade.
		/// </summary>
		/// <param name="name">The name of the cascade.</param>
		/// <param name="description">The description of the translation provider cascade.</param>
		/// <param name="sourceLanguage">
		/// Source language that cascade will use. If a translation provider is added
		/// that does not have do not have the same value then inclusion exclusion mode can be used to
		/// ignore them.
		/// </param>
		/// <param name="targetLanguage">
		/// Target language that cascade will use. If a translation provider is added
		/// that does not have do not have the same value then inclusion exclusion mode can be used to
		/// ignore them
		/// </param>
		/// <param name="entries">Entries in the new Cascade.</param>
		/// <returns>The new translation provider cascade.</returns>
		ITranslationProviderCascade CreateTranslationProviderCascade(string name, 
			string description, 
			Language sourceLanguage, 
			Language targetLanguage, 
			TranslationProviderCascadeEntry[] entries);

		/// <summary>
		/// Creates a field group template
		/// </summary>
		/// <param name="name">Name of the field group template</param>
		/// <param name="description">Description of the field group template</param>
		/// <param name="organizationId">Id of the organisation to contain the new field group template.</param>
		/// <returns>IFieldGroupTemplate</returns>
		IFieldGroupTemplate CreateFieldGroupTemplate(string name, string description, Guid organizationId);

		/// <summary>
		/// Creates a field group template
		/// </summary>
		/// <param name="name">Name of the field group template</param>
		/// <param name="description">Description of the field group template</param>
		/// <param name="organizationId">Id of the organisation to contain the new field group template.</param>
		/// <param name="fieldDefinitions">FieldDefinition to be added to this template. This is a collection of
		/// <see cref="FieldDefinition"/>. Each FieldDefinition defines key attributes of a field, indcluding
		/// its name, datatype, and any unique properties.
		/// </param>
		/// <returns>IFieldGroupTemplate</returns>
		IFieldGroupTemplate CreateFieldGroupTemplate(string name, string description, Guid organizationId, FieldDefinitions fieldDefinitions);

		/// <summary>
		/// Gets a field group template for the specified Id.
		/// </summary>
		/// <param name="fieldGroupTemplateId">Id of the field group template to retrieve</param>
		/// <returns>IFieldGroupTemplate</returns>
		IFieldGroupTemplate GetFieldGroupTemplate(Guid fieldGroupTemplateId);

		/// <summary>
		/// Gets a field group template for the specified Id.
		/// </summary>
		/// <param name="fieldGroupTemplateId">Id of the field group template to retrieve</param>
		/// <param name="organizationId">Id of the organisation to contain the field group template.</param>
		/// <param name="parentId">The parents Guid.</param>
		/// <returns>IFieldGroupTemplate</returns>
		IFieldGroupTemplate GetFieldGroupTemplate(Guid fieldGroupTemplateId, Guid organizationId, Guid parentId);

		/// <summary>
		/// Gets all the field group templates in the specified organisaation.
		/// </summary>
		/// <param name="organizationId">Id of the organisation to contain the new field group template.</param>
		/// <returns>A collection of field group templates.</returns>
		ReadOnlyCollection<IFieldGroupTemplate> GetFieldGroupTemplates(Guid organizationId);

		/// <summary>
		/// Deletes the specified field group template
		/// </summary>
		/// <param name="fieldGroupTemplateId">Id of the field group template to delete</param>
		/// <param name="deleteFieldsInAssociatedTranslationMemories">Indicates if the fields in the associated translation memory(ies) should be deleted.</param>
		void DeleteFieldGroupTemplate(Guid fieldGroupTemplateId, bool deleteFieldsInAssociatedTranslationMemories);

		/// <summary>
		/// Deletes the specified field group template
		/// </summary>
		/// <param name="fieldGroupTemplateId">Id of the field group template to delete</param>
		/// <param name="deleteFieldsInAssociatedTranslationMemories">Indicates if the fields in the associated translation memory(ies) should be deleted.</param>
		/// <param name="orgId">the organisation Guid.</param>
		void DeleteFieldGroupTemplate(Guid fieldGroupTemplateId, bool deleteFieldsInAssociatedTranslationMemories, Guid orgId);

		/// <summary>
		/// Creates a language resource group template
		/// </summary>
		/// <param name="name">Name of the language resource group template</param>
		/// <param name="description">Description of the language resource group template</param>
		/// <param name="organizationId">Id of the organisation to contain the new field group template.</param>
		/// <returns>The new language resource group template.</returns>
		IServerBasedLanguageResourceGroupTemplate CreateLanguageResourceGroupTemplate(string name, string description, Guid organizationId);

		/// <summary>
		/// Creates a language resource group template
		/// </summary>
		/// <param name="name">Name of the language resource group template</param>
		/// <param name="description">Description of the language resource group template</param>
		/// <param name="organizationId">Id of the organisation to contain the new field group template.</param>
		/// <param name="languageResources">The collection of language resources to be contained in the new
		/// language resource group.
		/// </param>
		/// <returns>The new language resource group template.</returns>
		IServerBasedLanguageResourceGroupTemplate CreateLanguageResourceGroupTemplate(string name, string description, Guid organizationId, System.Collections.Generic.IEnumerable<ILanguageResource> languageResources);

		/// <summary>
		/// Gets the language resource group template for the specified id.
		/// </summary>
		/// <param name="languageResourceGroupTemplateId">Id of the language resource group template.</param>
		/// <returns>IServerBasedLanguageResourceGroupTemplate</returns>
		IServerBasedLanguageResourceGroupTemplate GetLanguageResourceGroupTemplate(Guid languageResourceGroupTemplateId);

		/// <summary>
		/// Gets the language resource group template for the specified id.
		/// </summary>
		/// <param name="languageResourceGroupTemplateId">Id of the language resource group template.</param>
		/// <param name="orgId">The organisation Guid.</param>
		/// <param name="parentId">the parents Guid.</param>
		/// <returns>IServerBasedLanguageResourceGroupTemplate</returns>
		IServerBasedLanguageResourceGroupTemplate GetLanguageResourceGroupTemplate(Guid languageResourceGroupTemplateId, Guid orgId, Guid parentId);

		/// <summary>
		/// Gets all language resource group templates in a specific organisation.
		/// </summary>
		/// <param name="organizationId">Id of the organisation to contain the new field group template.</param>
		/// <returns>A collection of language resource group templates for the specified organisation.</returns>
		ReadOnlyCollection<IServerBasedLanguageResourceGroupTemplate> GetLanguageResourceGroupTemplates(Guid organizationId);
	}
}
