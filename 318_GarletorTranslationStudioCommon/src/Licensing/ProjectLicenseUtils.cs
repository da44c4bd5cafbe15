using System;
using System.IO;
using System.Linq;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Common.Licensing
{
	public static class ProjectLicenseUtils
	{
		private static DateTime _timeLastLicensingProviderExceptionOccurred;

		private static long? _lastExceptionCode;

		public static string FeatureNotAvailableInCurrentlyLicensedEditionMessage => StringResources.Licensing_FeatureNotAvailable_PleaseUpgrade;

		/// <summary>
		/// Check for project licensing problems when importing a project
		/// </summary>
		/// <param name="projectFilePath">The file path to the project file</param>
		/// <param name="validationMessage">If a problem occurred, the problem will be indicated here; otherwise it will be null</param>
		/// <returns>The imported project if no licensing problems were encountered; null otherwise.</returns>
		public static IProject ImportProjectWithLicenseCheck(IProjectManagementService projectManagementService, ITranslationProviderService translationProviderService, string projectFilePath, out string validationMessage)
		{
			validationMessage = null;
			if (projectManagementService == null)
			{
				return null;
			}
			// do not use current ProjectManagementService.ImportProject: because here we might import more than once
			// in order to be able to check if the package project (for example) is in fact a Studio package (single document based, not allowed if concurrent users)
			var project = projectManagementService.ProjectsProvider.ImportProject(projectFilePath);
			if (!IsProjectAllowed(project, translationProviderService, out validationMessage))
			{
				// close the imported project
				projectManagementService.CloseProjects(new[] { project });
				return null;
			}
			return project;
		}

		/// <summary>
		/// Checks the following licensing permissions, in this sequence:
		///		- if the project is a Studio Package (LC project) -> AllowOpenStudioPackage
		///		- if the project is opened in place -> AllowOpenDocument
		///		- if the project is local -> AllowOpenLocalProject
		///		- if the project is on server -> AllowOpenRemoteProject
		///		- if the project is a package
		///		Sometimes, depending on the license, the project types are overlapping: e.g. a Studio server package can be opened by an AllowProjectCreation license because it has a local project creation time.
		///		When studio package projects are loaded in LanguageCloud project editor, the IsLCProject (Language Cloud) , these have to be checked for license permissions.
		/// </summary>
		/// <returns>True if the project is allowed; otherwise, false</returns>
		public static bool IsProjectAllowed(IProject project, ITranslationProviderService translationProviderService, out string validationMessage)
		{
			validationMessage = null;
			if (project == null)
			{
				return true;
			}

			try
			{
				if (LicenseUtils.AllowOpenStudioPackage && IsLoadedInMemoryFromLanguageCloud(project))
				{
					return true;
				}

				// check Studio Package (through the permission to open the Studio Package projects type) before the other project types
				if (LicenseUtils.AllowOpenStudioPackage && IsImportedFromStudioPackage(project))
				{
					// It is a Studio package project
					return true;
				}

				if (LicenseUtils.AllowOpenStudioPackage && project.IsLCProject)
				{
					// Plugin's responsibility to check directly if opening a not-on-server is possible.
					return true;
				}

				var inPlaceProjectValidationMessage = string.Empty;
				if (LicenseUtils.AllowOpenDocument && IsValidInPlaceProject(project, translationProviderService, out inPlaceProjectValidationMessage))
				{
					// It is an inplace project
					return true;
				}

				if (LicenseUtils.AllowOpenLocalProject && IsValidLocalProject(project))
				{
 					// It is a local project
					return true;
				}
			  
				if (LicenseUtils.AllowOpenLocalProject && IsValidThirdPartyProject(project))
				{
					// It is a third-party local project
					return true;
				}


				if (LicenseUtils.AllowOpenRemoteProject && IsValidRemoteProject(project))
				{
					// It is a TMS (remote) project
					return true;
				}

				// is import from package
				if (IsValidPackageProject(project))
				{
                    // Is importedfrom TMS (Remote). Must have "AllowOpenStudioPackage" 
					if (IsImportedFromTmsPackage(project))
					{
						return true;
					}

                    // if not is better to check "Is imported from Studio". If this fails, then we also need to check the package
					if (!IsImportedFromStudioPackage(project))
					{
						// It is a package project
						return true;
					}
				}

				validationMessage = StringResources.ProjectLicenseUtils_ProjectCannotBeOpened;
				if (!string.IsNullOrEmpty(inPlaceProjectValidationMessage))
				{
					validationMessage += " " + inPlaceProjectValidationMessage;
				}
				else
				{
					validationMessage += " " + StringResources.ProjectLicenseUtils_CanOnlyOpenPackagesOrSingleDocuments;
				}
			}
			catch (DirectoryNotFoundException)
			{
				// package is corrupted so message is also cryptic
				// handle as invalid project which prompts license message

				// clear validation message in case of ignoring below
				validationMessage = null;
	
				// package is corrupted so it doesn't look at though it is supported by this license
				return false;
			}
			catch (LicensingProviderException ex)
			{
				ShowLicensingProviderException(ex);
				return true;
			}
			return false;
		}

		private static void ShowLicensingProviderException(LicensingProviderException ex)
		{
			bool duplicateErrorAlreadyShown = (DateTime.Now - _timeLastLicensingProviderExceptionOccurred).TotalSeconds < 60 && _lastExceptionCode == ex.ErrorCode;
			_timeLastLicensingProviderExceptionOccurred = DateTime.Now;
			_lastExceptionCode = ex.ErrorCode;
			if (duplicateErrorAlreadyShown)
				return;

			GlobalServices.MessageService.ShowError(ex.Message);
		}

		private static bool IsLoadedInMemoryFromLanguageCloud(IProject project)
		{
			return project.ProjectType == ProjectType.StudioPackageServer /*Re-using Server Package type for now */;
		}

		/// <summary>
		/// Indicates whether a project was imported from a package that still exists
		/// </summary>
		public static bool IsValidPackageProject(IProject project)
		{
			return project.IsImported && project.ProjectPackageImportOperations.Any() && project.ProjectPackageImportOperations[0].PackageExists;
		}

		private static bool IsValidInPlaceProject(IProject project, ITranslationProviderService translationProviderService, out string validationMessage)
		{
			validationMessage = null;
			var translatableFile = VerifyAndGetSingleTranslatableFile(project);

			// MT provider language resources can be modified to allow the outpath to be empty, in which case it lets you open multiple documents
			if (!project.IsInPlace ||
				GetLanguageDirectionCount(project) > 1 ||
				translatableFile == null)
			{
				return false;
			}

			if (GlobalServices.LicensingService.IsFeatureActive("AllowMultipleTranslationMemories"))
			{
				return true;
			}

			return IsValidInPlaceTranslationMemorySettings(translatableFile.Project, translationProviderService, out validationMessage);
		}

		// check the package license grants against the feature
		private static bool IsImportedFromTmsPackage(IProject project)
		{
			var packageLicenseInfo = project.Settings.GetSettingsGroup("PackageLicenseInfo");
			var grant = packageLicenseInfo.GetSetting<string>("Grant").Value;
			return !string.IsNullOrEmpty(grant) && grant.Contains("AllowOpenStudioPackage");
		}

		// Studio 5 does not yet support Server Packages opening (unfortunately it does not have anything to differentiate between Server and Studio Package type, e.g. a IProjectPackageImport.PackageCreationType)
		private static bool IsImportedFromStudioPackage(IProject project)
		{
			return IsValidPackageProject(project) && project.ProjectType == ProjectType.StudioPackage;
		}

		private static bool IsValidLocalProject(IProject project)
		{
			return project.ProjectType == ProjectType.Local && !IsValidRemoteProject(project) /* legacy support */;
		}

		private static bool IsValidThirdPartyProject(IProject project)
		{
			return project.ProjectType == ProjectType.ThirdParty && !IsValidRemoteProject(project) /* legacy support */;
		}

		public static bool IsValidRemoteProject(IProject project)
		{
			return project.ProjectType == ProjectType.Remote;
		}

		private static int GetLanguageDirectionCount(IProject project)
		{
			return project.LanguageDirections?.Length ?? 0;
		}

		private static ITranslatableFile VerifyAndGetSingleTranslatableFile(IProject project)
		{
			var files = project.GetTranslatableFiles();
			if (files != null && files.Length == 1)
			{
				return files[0];
			}
			return null;
		}

		private static bool IsValidInPlaceTranslationMemorySettings(IProject project, ITranslationProviderService translationProviderService, out string validationMessage)
		{
			validationMessage = null;
			if (!project.IsInPlace)
			{
				return false;
			}

			// Check that there's at most one language direction
			var languageDirections = project.LanguageDirections;
			if (languageDirections == null || languageDirections.Length == 0)
			{
				// No language direction configured for the project - valid
				return true;
			}

			// If more than one language direction configured - not valid
			if (languageDirections.Length > 1)
			{
				return false;
			}

			var languageDirection = languageDirections[0];
			if (languageDirection == null)
			{
				return false;
			}


			var cascade = (languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent)
				? languageDirection.CascadeItem : project.CascadeItem;

			return IsValidInPlaceCascade(languageDirection, cascade, translationProviderService, out validationMessage);
		}

		public static bool IsValidInPlaceCascade(ILanguageDirection languageDirection, ProjectCascadeItem cascadeItem, ITranslationProviderService translationProviderService, out string validationMessage)
		{
			validationMessage = null;
			var tmCount = 0;

			var languagePair = new Garletor.LanguagePlatform.Core.LanguagePair(languageDirection.SourceLanguage.CultureInfo,
				languageDirection.TargetLanguage.CultureInfo);

			foreach (var cascadeEntry in cascadeItem.CascadeEntryItems)
			{
				// check to see if there are TMs that don't support the language pair
				var translationProviderInfo = cascadeEntry.MainTranslationProviderItem;

				Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider translationProviderApi = null;
				try
				{
					translationProviderApi = translationProviderService.TranslationProviderCache.GetTranslationProvider(
						translationProviderInfo.Uri, translationProviderInfo.State,
						translationProviderService.TranslationProviderCredentialStore, false);
				}
				catch
				{
					// ignore any errors: we don't yet have credentials at this stage anyway
				}

				if (translationProviderApi != null)
				{
					var ldBiDirectionalApi = translationProviderApi.GetLanguageDirection(languagePair);
					if (ldBiDirectionalApi != null)
					{
						if (!(translationProviderApi is Garletor.LanguagePlatform.TranslationMemoryApi.FileBasedTranslationMemory))
						{
							validationMessage = StringResources.ProjectLicenseUtils_TranslationProviderTypeNotSupported;
							return false;
						}

						tmCount++;

						if (tmCount > 1)
						{
							validationMessage = StringResources.ProjectLicenseUtils_MoreThanOneTranslationMemory;
							return false;
						}
					}
				}
			}


			return true;
		}
	}
}
