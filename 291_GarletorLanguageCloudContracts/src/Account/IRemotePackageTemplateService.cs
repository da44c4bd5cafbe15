using Garletor.LanguageCloud.Contracts.Account.To;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Remote package template service
	/// </summary>
	public interface IRemotePackageTemplateService
	{
		/// <summary>
		/// Retrieves a subscription package template
		/// </summary>
		/// <param name="packageTemplateId">The unique id of the package template</param>
		/// <returns>Package template</returns>
		PackageTemplateResponse GetPackageTemplate(string packageTemplateId);

		/// <summary>
		/// Retrieves a the public trial subscription package templates
		/// </summary>
		/// <returns>Package templates</returns>
		PackageTemplatesResponse GetPublicTrialPackageTemplates();
	}
}
