using System.Collections.Generic;
using Microsoft.IdentityModel.Tokens;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Packaging.Helpers
{
	/// <summary>
	/// Runs the return package operation (the return package wizard) on one project opened from a package.
	/// </summary>
	public class ReturnPackageHelper : IReturnPackageHelper
	{
		private const string CreateReturnPackageOperationId = "CreateReturnPackageOperation";

		private readonly IEventAggregator _eventAggregator;

		public ReturnPackageHelper(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public bool CanCreateReturnPackage(IList<IProject> projects)
		{
			// One project only, which allows the operation (a project received in a package).
			return !projects.IsNullOrEmpty() && projects.Count == 1 && projects[0] != null && projects[0].AllowsOperation(CreateReturnPackageOperationId);
		}

		public void CreateReturnPackage(IList<IProject> projects)
		{
			if (CanCreateReturnPackage(projects))
			{
				projects[0].ExecuteOperation(CreateReturnPackageOperationId);
				_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
			}
		}
	}
}
