/*
 * Decides whether a project may be opened under the current license and, when importing, closes
 * any project that fails the check. IsProjectAllowed tries a fixed sequence of grants and returns
 * true on the first match: cloud or package projects, single in-place documents, local and
 * third-party projects, remote packages, then non-Studio or TMS packages. The in-place branch
 * requires one file and one language direction. It then walks the translation memory cascade and
 * allows at most one file-based memory, whose unit count must fit the license limit. With prompts
 * enabled, the user may agree to drop an oversized memory, which changes the cascade settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.TranslationProvider;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common
{
    public static class ProjectLicenseUtils
	{
		#region Constants/Readonly

		public static string FeatureNotAvailableInCurrentlyLicensedEditionMessage
		{
			get { return StringResources.Licensing_FeatureNotAvailable_PleaseUpgrade; }
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// The project is imported before the license check, so a rejected project is already
		/// loaded. Null is returned both for a missing service and for a failed check; only the
		/// failed check can leave a validation message.
		/// </summary>
		public static IProject ImportProjectWithLicenseCheck(IProjectManagementService projectManagementService, string projectFilePath, out string validationMessage, bool showPrompts)
		{
			validationMessage = null;
			if (projectManagementService == null)
			{
				return null;
			}

			var project = projectManagementService.ProjectsProvider.ImportProject(projectFilePath);

			if (IsProjectAllowed(project, out validationMessage, showPrompts))
			{
				return project;
			}
			// Closing undoes the import so a rejected project is not left open.
			projectManagementService.CloseProjects(new[] { project });

			return null;
		}

		/// <summary>
		/// Order matters: the first grant that matches wins. The reason from the in-place check is
		/// reported only if every later grant also fails.
		/// </summary>
		public static bool IsProjectAllowed(IProject project, out string validationMessage, bool showPrompts)
		{
			validationMessage = null;

			// A null project counts as allowed, not rejected.
			if (project == null)
			{
				return true;
			}

			try
			{
                //if this project has been derived from the Language Cloud packages, then we want to keep for all the license editions
                if (LicenseUtils.AllowOpenStudioPackage
                    && IsLoadedInMemoryFromLanguageCloud(project) == true)
                {
                    return true;
                }

				//if this project was open a Studio package, then we want to keep for all the license editions
				if (LicenseUtils.AllowOpenStudioPackage
					&& IsImportedFromStudioPackage(project) == true)
				{
					return true;
				}

				// Allow server based project
				if (LicenseUtils.AllowOpenStudioPackage && project.IsLCProject)
				{
					return true;
				}

				// Holds the reason from the in-place check until the rejection message is built.
				string message = String.Empty;

				// if we have the document license then we can only open single in place projects
				if (LicenseUtils.AllowOpenDocument
					&& IsValidInPlaceProject(project, out message, showPrompts))
				{
					return true;
				}

				// if the project is a local project (both internal and third party),
				// then we can allow it to be opened with the local project license.
				if (LicenseUtils.AllowOpenLocalProject
					&& IsValidLocalProject(project))
				{
					return true;
				}
                else if (LicenseUtils.AllowOpenLocalProject
                    && IsValidThirdPartyProject(project))
                {
                    return true;
                }
                else if (LicenseUtils.AllowOpenRemoteProject
					&& IsValidRemoteProject(project))
				{
					return true;
				}

				// Reached when no license flag matched. An imported package whose first import
				// operation still has its package passes, unless it is a Studio package without
				// the TMS grant. For example, an eSTFStudioPackage passes only if its Grant
				// setting contains AllowOpenStudioPackage.
				if (IsValidPackageProject(project) &&
					(IsImportedFromTmsPackage(project) || !IsImportedFromStudioPackage(project)))
				{
					//we force to open a basic license tms package as lc package
					return true;
				}

				// The rejection text is the base message followed by either the in-place reason or
				// a generic hint about packages and single documents.
				validationMessage = StringResources.ProjectLicenseUtils_ProjectCannotBeOpened;
				if (!String.IsNullOrEmpty(message))
				{
					validationMessage += $@" {message}";
				}
				else
				{
					validationMessage += $@" {StringResources.ProjectLicenseUtils_CanOnlyOpenPackagesOrSingleDocuments}";
				}
			}
			catch (DirectoryNotFoundException)
			{
				// A missing project directory rejects the project silently and discards any
				// message already built.
				validationMessage = null;
				return false;
			}
			catch (LicensingProviderException ex)
			{
				// Licensing provider errors are shown to the user, and the project is then allowed
				// rather than blocked.
				LicenseUtils.ShowLicensingProviderException(ex);
				return true;
			}
			return false;
		}

        private static bool IsLoadedInMemoryFromLanguageCloud(IProject project)
        {
            //if this project is a LC local project that comes from a Language Cloud package, then we want to ignore
            return (project.ProjectType == ProjectType.Memory);
        }

        public static bool IsValidPackageProject(IProject project)
		{
			// Only the first import operation's PackageExists is consulted. A project that was not
			// imported, or has no import operations, is not a package project.
			return project.IsImported
				   && project.ProjectPackageImportOperations.Count() > 0
				   && project.ProjectPackageImportOperations[0].PackageExists;
		}

		public static bool IsValidInPlaceProject(IProject project, out string validationMessage, bool showPrompts)
		{
			validationMessage = null;
			// Zero or several translatable files give null, which fails the check below.
			var translatableFile = VerifyAndGetSingleTranslatableFile(project);
			if (project.IsInPlace == false
					|| GetLanguageDirectionCount(project) > 1
					|| translatableFile == null)
			{
				return false;
			}

			// if licensing allows multiple TM's, then we return true to avoid TM cascade related errors
			if (GlobalServices.LicensingService.IsFeatureActive("AllowMultipleTranslationMemories"))
			{
				return true;
			}

			// valid in place translation memory settings
			if (!IsValidInPlaceTranslationMemorySettings(translatableFile.Project, out validationMessage, showPrompts))
			{
				return false;
			}

			return true;
		}

		public static bool IsImportedFromTmsPackage(IProject project)
		{
			// An empty or missing Grant value means the package is not treated as a TMS package.
			var packageLicenseInfo = project.Settings.GetSettingsGroup("PackageLicenseInfo");
			string grant = packageLicenseInfo.GetSetting<string>("Grant").Value;
			return !string.IsNullOrEmpty(grant) && grant.Contains("AllowOpenStudioPackage");
		}

		static bool IsImportedFromStudioPackage(IProject project)
		{
			return IsValidPackageProject(project)
				   && project.ProjectType == ProjectType.eSTFStudioPackage;
		}

		static bool IsValidLocalProject(IProject project)
		{
			return project.ProjectType == ProjectType.eSTF && !IsValidRemoteProject(project);
		}

		static bool IsValidThirdPartyProject(IProject project)
		{
			return project.ProjectType == ProjectType.ThirdParty
				&& !IsValidRemoteProject(project);
		}

		public static bool IsValidRemoteProject(IProject project)
		{
			return (project.ProjectType == ProjectType.STPPackage);
		}

		static int GetLanguageDirectionCount(IProject project)
		{
			// Null LanguageDirections counts as zero, so the in-place check accepts a project with
			// no directions.
			return project.LanguageDirections == null ? 0 : project.LanguageDirections.Length;
		}

		static ITranslatableFile VerifyAndGetSingleTranslatableFile(IProject project)
		{
			var translatableFiles = project.GetTranslatableFiles();

			if (translatableFiles != null && translatableFiles.Length == 1)
			{
				return translatableFiles[0];
			}
			return null;
		}

		public static bool IsValidInPlaceTranslationMemorySettings(IProject project, out string validationMessage, bool showPrompts)
		{
			validationMessage = null;
			if (project.IsInPlace == false)
			{
				return false;
			}

			var languageDirections = project.LanguageDirections;
			// we allow the project to be opened if it has no language direction, since this may be
			// a nested project and the information will be retrieved at another level
			if (languageDirections == null || languageDirections.Length == 0)
			{
				return true;
			}

			if (languageDirections.Length > 1)
			{
				return false;
			}

			var languageDirection = languageDirections[0];
			if (languageDirection == null)
			{
				return false;
			}

			// The language direction's own cascade is used only when it overrides its parent;
			// otherwise the project-level cascade applies.
			var cascadeItem = (languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent) ? languageDirection.CascadeItem : project.CascadeItem;

			if (IsValidInPlaceCascade(languageDirection, cascadeItem, showPrompts, out validationMessage))
			{
				return true;
			}
			return false;
		}
	    /// <summary>
	    /// Entries are checked in cascade order. Providers that fail to load, or do not support the
	    /// language pair, are skipped. A supporting provider that is not a
	    /// FileBasedTranslationMemory fails the check, and so does a second file-based memory.
	    /// </summary>
	    public static bool IsValidInPlaceCascade(ILanguageDirection languageDirection, ProjectCascadeItem cascadeItem, bool showPrompts, out string validationMessage)
	    {
		    validationMessage = null;

		    var numFileBasedTranslationMemories = 0;
		    var languagePair = new LanguagePair(languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo);

		    ProjectCascadeEntryItem toRemove = null;

		    var cascadeEntryItems = cascadeItem.CascadeEntryItems;
		    foreach (var cascadeEntryItem in cascadeEntryItems)
		    {
			    var providerItem = cascadeEntryItem.MainTranslationProviderItem;

			    ITranslationProvider beforeProvider = null;
			    try
			    {
				    beforeProvider = TranslationProviderCache.GetTranslationProvider(providerItem.Uri, providerItem.State,
					    TranslationProviderCredentialStore, false);
			    }
			    catch
			    {

				    // Something is wrong about this (can't load plugin for translation providers beyond this point in the cascade
				    // unless the project is modified or until a reverting to license, so we allow it...
			    }

			    // Unloadable providers do not block opening.
			    if (beforeProvider == null)
			    {
				    continue;
			    }
			    var languageDirection2 = beforeProvider.GetLanguageDirection(languagePair);
			    if (languageDirection2 == null)
			    {
				    continue;
			    }

			    var beforeTm = beforeProvider as FileBasedTranslationMemory;
			    if (beforeTm == null)
			    {
				    validationMessage = StringResources.ProjectLicenseUtils_TranslationProviderTypeNotSupported;
				    return false;
			    }

			    // Example: with memories A and B in the cascade, both supporting the pair, A
			    // brings the count to 1 and passes; B brings it to 2 and fails. An entry the user
			    // agreed to remove still adds to this count.
			    ++numFileBasedTranslationMemories;
			    if (numFileBasedTranslationMemories > 1)
			    {
				    validationMessage = StringResources.ProjectLicenseUtils_MoreThanOneTranslationMemory;
				    return false;
			    }

			    string tmValidationMessage;
			    if (!IsValidInPlaceTranslationMemory(beforeTm, out tmValidationMessage))
			    {
				    if (showPrompts)
				    {
					    // A Yes answer marks the entry and checking continues; only the last
					    // marked entry is remembered. Removal waits until after the loop, so the
					    // collection is not changed while it is being enumerated.
					    var result = GlobalServices.MessageService.AskYesNoQuestion(StringResources.ProjectLicenseUtils_TuCountExceeded_RemoveQuestion);
					    if (result == DialogResult.Yes)
					    {
						    toRemove = cascadeEntryItem;
						    continue;
					    }

					    validationMessage = tmValidationMessage;
					    return false;
				    }
				    // Without prompts, an oversized memory fails immediately with the count
				    // message.
				    validationMessage = tmValidationMessage;
				    return false;
			    }
		    }

		    // remove TM if ok by the user
		    if (toRemove != null)
		    {
			    // Removal happens only when every other entry has passed, because any failure
			    // returns earlier.
			    cascadeItem.CascadeEntryItems.Remove(toRemove);
		    }

		    return true;
	    }

		private static ITranslationProviderCache TranslationProviderCache
		{
			get { return TranslationProviderService.TranslationProviderCache; }
		}

		private static ITranslationProviderCredentialStore TranslationProviderCredentialStore
		{
			get { return TranslationProviderService.TranslationProviderCredentialStore; }
		}

		private static ITranslationProviderService TranslationProviderService
		{
			// The service is resolved from the global context on each access, so the two
			// properties above fetch it anew every time.
			get { return GlobalServices.Context.GetService<ITranslationProviderService>(); }
		}

		public static bool IsValidInPlaceTranslationMemory(FileBasedTranslationMemory tm, out string validationMessage)
		{
			validationMessage = null;

			if (tm == null)
			{
				return false;
			}

			// check TU count

		    var tuCount = tm.LanguageDirection.GetTranslationUnitCount();
			// Licenses with unlimited units skip the limit. The comparison is strict: with a limit
			// of 1000, a count of 1000 passes, while 1001 fails with a message that shows both
			// numbers.
			if (!LicenseUtils.AllowUnlimitedTranslationUnits)
			{
				if (tuCount > GlobalServices.LicensingService.MaxTranslationUnits.Value)
				{
					validationMessage = string.Format(StringResources.ProjectLicenseUtils_TuCountExceeded, tuCount, GlobalServices.LicensingService.MaxTranslationUnits.Value);
					return false;
				}
			}

			return true;
		}

		#endregion

        /// <summary>
        /// These task identifiers are exposed through BannedTasks, whose getter returns this same
        /// array instance to every caller.
        /// </summary>
        private static readonly string[] _bannedTasks = { "Garletor.ProjectApi.AutomaticTasks.Translate",
                                                  "Garletor.ProjectApi.AutomaticTasks.ProjectTm",
                                                  "Garletor.ProjectApi.AutomaticTasks.UpdateProjectTm",
                                                  "Garletor.ProjectApi.AutomaticTasks.UpdateMasterTm",};
        public static string[] BannedTasks
        {
            get { return _bannedTasks; }
        }
    }
}
