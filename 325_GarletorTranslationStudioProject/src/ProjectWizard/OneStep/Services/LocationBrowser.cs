using System.IO;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
	/// <summary>
	/// Where the one-step wizard puts the new project: a folder named after the project in the folder the user
	/// picks, the studio's projects folder to begin with.
	/// </summary>
	public class LocationBrowser
	{
		private readonly IProjectWizardData _projectWizardData;
		private readonly string _defaultLocation;

		public LocationBrowser(IProjectWizardData projectWizardData, string defaultLocation)
		{
			_projectWizardData = projectWizardData;
			_defaultLocation = defaultLocation;
		}

		/// <summary>
		/// The project's folder in <paramref name="parentFolder"/> (the default projects folder when none is given).
		/// </summary>
		public string GetLocation(string parentFolder, string projectName)
		{
			return Path.Combine(string.IsNullOrWhiteSpace(parentFolder) ? _defaultLocation : parentFolder, projectName ?? string.Empty);
		}

		/// <summary>
		/// Asks the user for the folder the project goes in; the project's folder in it, or null when cancelled.
		/// </summary>
		public string Browse(string currentLocation)
		{
			var parent = CommonPaths.ShowFolderSelectionDialog(Path.GetDirectoryName(currentLocation ?? _defaultLocation), StringResources.OneStep_SelectProjectLocation);
			return string.IsNullOrEmpty(parent) ? null : GetLocation(parent, _projectWizardData.ProjectName);
		}
	}
}
