using Garletor.LanguageCloud.Contracts.Documentation;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Remote service for documentation
	/// </summary>
	public interface IRemoteDocumentationService
	{
		/// <summary>
		/// Generates service documentation
		/// </summary>
		/// <param name="serviceId">Service id</param>
		/// <returns>Response with the documentation structure</returns>
		ServiceDoc GetServiceDocumentation(string serviceId);

		/// <summary>
		/// Generates the documentation for all the services inside Localization
		/// </summary>
		GenericResponse AdminGenerateDocumentation();
	}
}
