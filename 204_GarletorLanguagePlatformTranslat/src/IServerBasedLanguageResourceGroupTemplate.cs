using Garletor.Enterprise.Api.Client;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>A server-based LanguageResourceGroup template.</summary>
	public interface IServerBasedLanguageResourceGroupTemplate : 
		ILanguageResourceGroupTemplate                                              
	{
		/// <summary>
		/// Gets the server associated with this template.
		/// </summary>
		ITranslationProviderServer Server { get;}

		/// <summary>
		/// Gets the organization with which this template is associated.
		/// </summary>
		/// <value>The organization.</value>
		IOrganization Organization { get;}

		/// <summary>
		/// Gets the id of the organization containing this Langresource group template.
		/// </summary>
		/// <value>The organization id.</value>
		System.Guid OrganizationId {get;}

		/// <summary>
		/// Deletes this language resource group.
		/// </summary>
		void Delete();
	}
}
