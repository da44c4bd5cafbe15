using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
	/// <summary>
	/// The checks on a project's name, folder, base and languages that the one-step wizard and the project details
	/// settings page make before they change the project. Each shows its message unless asked not to.
	/// </summary>
	public class ValidationService : IValidationService
	{
		private readonly IProject _project;
		private readonly IMessageService _messageService;
		private readonly IDirectory _directory;

		public ValidationService(IProject project, IMessageService messageService, IDirectory directory)
		{
			_project = project;
			_messageService = messageService;
			_directory = directory;
		}

		public bool ValidateProjectNameNotEmpty(string name, bool displayMessage = true)
		{
			return Check(!string.IsNullOrWhiteSpace(name), StringResources.OneStep_ProjectNameEmpty, displayMessage);
		}

		/// <summary>
		/// The folder must be a valid path, and any other folder than the project's own must be empty or not exist yet.
		/// </summary>
		public bool IsValidLocationPath(string location, string name, bool displayMessage = true)
		{
			if (!Check(!string.IsNullOrWhiteSpace(location), StringResources.OneStep_LocationEmpty, displayMessage))
			{
				return false;
			}
			if (location.Trim().IndexOfAny(_directory.GetInvalidPathChars()) >= 0 || !_directory.IsPathRooted(location.Trim()))
			{
				return Check(false, string.Format(StringResources.OneStep_LocationInvalid, location), displayMessage);
			}
			var isOwnFolder = _project != null && string.Equals(Path.GetFullPath(location.Trim()).TrimEnd(Path.DirectorySeparatorChar),
				Path.GetFullPath(_project.LocalDataFolder).TrimEnd(Path.DirectorySeparatorChar), System.StringComparison.OrdinalIgnoreCase);
			return Check(isOwnFolder || !_directory.Exists(location.Trim()) || !_directory.DirectoryContainsFiles(location.Trim()),
				string.Format(StringResources.OneStep_LocationNotEmpty, location), displayMessage);
		}

		/// <summary>
		/// The name must be a valid file name that no other project of the projects provider has.
		/// </summary>
		public bool IsValidProjectName(string name, bool displayMessage = true)
		{
			if (!ValidateProjectNameNotEmpty(name, displayMessage))
			{
				return false;
			}
			if (!Check(name.Trim().IndexOfAny(Path.GetInvalidFileNameChars()) < 0, string.Format(StringResources.OneStep_ProjectNameInvalid, name), displayMessage))
			{
				return false;
			}
			var other = _project?.ProjectsProvider.GetProject(name.Trim());
			return Check(other == null || other == _project, string.Format(StringResources.OneStep_ProjectNameExists, name), displayMessage);
		}

		public bool IsValidProjectReference(ProjectReference projectReference, bool displayMessage = true)
		{
			if (projectReference == null)
			{
				return true;
			}
			var error = projectReference.Validate();
			return Check(error == null, error, displayMessage);
		}

		/// <summary>
		/// A project is published under its name, which must then be a valid name too.
		/// </summary>
		public bool IsValidPublishableProject()
		{
			return _project == null || IsValidPublishableProjectName(_project.Name);
		}

		public bool IsValidPublishableProjectName(string name, bool displayMessage = true)
		{
			return IsValidProjectName(name, displayMessage);
		}

		public bool IsValidSourceLanguage(Language sourceLanguge, List<Language> targetLanguages, bool displayMessage = true)
		{
			if (!Check(sourceLanguge != null && sourceLanguge.IsValid, StringResources.OneStep_SelectSourceLanguage, displayMessage))
			{
				return false;
			}
			return Check(targetLanguages == null || !targetLanguages.Contains(sourceLanguge), StringResources.OneStep_SameSourceAndTarget, displayMessage);
		}

		/// <summary>
		/// At least one target language, and no more than the licence allows (a licence without a quota, such as a
		/// perpetual licence, allows any number).
		/// </summary>
		public bool IsValidTargetLanguages(List<Language> targetLanguages, bool displayMessage = true)
		{
			if (!Check(targetLanguages != null && targetLanguages.Count > 0, StringResources.OneStep_SelectTargetLanguage, displayMessage))
			{
				return false;
			}
			var maximum = GlobalServices.LicensingService.MaxTargetLanguages;
			return Check(LicenseUtils.AllowUnlimitedLanguages || !maximum.HasValue || targetLanguages.Count <= maximum.Value,
				StringResources.ProjectTemplate_InvalidTemplateSettingsMessage, displayMessage);
		}

		/// <summary>
		/// The project must have translatable files to prepare.
		/// </summary>
		public bool IsValidTranslatableFiles(bool displayMessage = true)
		{
			return Check(_project != null && _project.GetTranslatableFiles(_project.SourceLanguage).Length > 0,
				StringResources.OneStep_NoTranslatableFiles, displayMessage);
		}

		public bool Validate(string locationPath, string name, ProjectReference projectReference, Language sourceLanguage, List<Language> targetLanguages, bool displayMessage = true)
		{
			return IsValidProjectName(name, displayMessage)
				&& IsValidLocationPath(locationPath, name, displayMessage)
				&& IsValidProjectReference(projectReference, displayMessage)
				&& IsValidSourceLanguage(sourceLanguage, targetLanguages, displayMessage)
				&& IsValidTargetLanguages(targetLanguages, displayMessage);
		}

		private bool Check(bool valid, string message, bool displayMessage)
		{
			if (!valid && displayMessage)
			{
				_messageService.ShowError(message);
			}
			return valid;
		}
	}
}
