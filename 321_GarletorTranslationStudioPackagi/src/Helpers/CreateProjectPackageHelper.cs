/*
 * Allows package creation only for a list holding exactly one non-null project that permits the
 * wizard operation; creating it runs that operation on the project and then publishes a files-view
 * refresh event.
 */
using System.Collections.Generic;
using Microsoft.IdentityModel.Tokens;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Packaging.Helpers
{
	public class CreateProjectPackageHelper : ICreateProjectPackageHelper
	{
		private readonly IEventAggregator _eventAggregator;

		public CreateProjectPackageHelper(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public bool CanCreateProjectPackage(IList<IProject> projects)
		{
			// A null or empty list, or two or more projects, returns false before AllowsOperation
			// is ever called.
			return !projects.IsNullOrEmpty() && projects.Count == 1 && projects[0] != null && projects[0].AllowsOperation("CreateProjectPackageWizardOperation");
		}

		public void CreateProjectPackage(IList<IProject> projects)
		{
			if (!projects.IsNullOrEmpty() && projects.Count == 1 && projects[0] != null)
			{
				projects[0].ExecuteOperation("CreateProjectPackageWizardOperation");
				_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
			}
		}
	}
}
