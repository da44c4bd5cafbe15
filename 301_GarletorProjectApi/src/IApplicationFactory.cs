using System.ComponentModel.Design;
using Garletor.BestMatchServiceStudioIntegration.Common;

namespace Garletor.ProjectApi
{
	public interface IApplicationFactory
	{
		/// <param name="languageCloudService">Language cloud service</param>
		/// <param name="apiClientBuilder">API client builder</param>
		IApplication CreateApplication(ILanguageCloudService languageCloudService = null, IApiClientBuilder apiClientBuilder = null);
	}
}
