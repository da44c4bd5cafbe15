using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	/// <summary>
	/// A cloud project of the account the user is signed in to, which can be refreshed from the cloud.
	/// </summary>
	public class RefreshableProjectSpecification : IProjectOperationSpecification
	{
		private readonly IApiContext _apiContext;

		public RefreshableProjectSpecification(IApiContext apiContext)
		{
			_apiContext = apiContext;
		}

		public bool IsSatisfiedBy(IProject project)
		{
			return project.IsLCProject && _apiContext.HasAccountLoggedIn
				&& string.Equals(project.AccountId, _apiContext.SelectedTenantId, StringComparison.OrdinalIgnoreCase);
		}
	}
}
