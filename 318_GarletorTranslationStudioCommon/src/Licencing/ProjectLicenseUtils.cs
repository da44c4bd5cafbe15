/*
 * Decides under the current license whether a project may be opened, and imports a project only
 * when it may. ImportProjectWithLicenseCheck imports a project file and passes it to
 * IsProjectAllowed, which tries a fixed order of project kinds, each gated by a LicenseUtils
 * permission, and accepts on the first match. The in-place path requires one language direction
 * and one translatable file, then walks the translation provider cascade so that only one
 * file-based translation memory within the translation unit limit is used. That check may ask the
 * user, and on a yes it removes the over-limit memory from the cascade before accepting.
 */
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garletor.TranslationStudio.Common.Licencing
{
  public static class ProjectLicenseUtils
  {
    public static string FeatureNotAvailableInCurrentlyLicensedEditionMessage
    {
      get => StringResources.Licensing_FeatureNotAvailable_PleaseUpgrade;
    }

    /// <summary>
    /// Returns null with a null message when the service is missing. A project that fails the
    /// license check has already been imported, so it is closed again before null is returned.
    /// </summary>
    public static IProject ImportProjectWithLicenseCheck(
      IProjectManagementService projectManagementService,
      ITranslationProviderService translationProviderService,
      string projectFilePath,
      out string validationMessage,
      bool showPrompts)
    {
      validationMessage = null;
      if (projectManagementService == null)
        return null;
      IProject project = projectManagementService.ProjectsProvider.ImportProject(projectFilePath);
      if (ProjectLicenseUtils.IsProjectAllowed(project, translationProviderService, out validationMessage, showPrompts))
        return project;
      projectManagementService.CloseProjects((IEnumerable<IProject>) new IProject[1]
      {
        project
      });
      return (IProject) null;
    }

    /// <summary>
    /// A null project counts as allowed. On refusal, the message joins the general refusal text
    /// with the in-place check's reason if there is one, otherwise with a hint about what may be
    /// opened.
    /// </summary>
    public static bool IsProjectAllowed(
      IProject project,
      ITranslationProviderService translationProviderService,
      out string validationMessage,
      bool showPrompts)
    {
      validationMessage = (string) null;
      if (project == null)
        return true;
      try
      {
        if (LicenseUtils.AllowOpenStudioPackage && ProjectLicenseUtils.IsLoadedInMemoryFromLanguageCloud(project))
          return true;
        if (LicenseUtils.AllowOpenStudioPackage && ProjectLicenseUtils.IsImportedFromStudioPackage(project))
          return true;
        if (LicenseUtils.AllowOpenStudioPackage && project.IsLCProject)
          return true;
        // Holds the in-place check's reason so that it can be appended to the final message if
        // every later check also fails.
        string validationMessage1 = string.Empty;
        if (LicenseUtils.AllowOpenDocument && ProjectLicenseUtils.IsValidInPlaceProject(project, translationProviderService, out validationMessage1, showPrompts))
          return true;
        if (LicenseUtils.AllowOpenLocalProject && ProjectLicenseUtils.IsValidLocalProject(project))
          return true;
        if (LicenseUtils.AllowOpenLocalProject && ProjectLicenseUtils.IsValidThirdPartyProject(project))
          return true;
        if (LicenseUtils.AllowOpenRemoteProject && ProjectLicenseUtils.IsValidRemoteProject(project))
          return true;
        // Both package checks require a valid package, so this accepts a package project that is
        // either not of the studio package type or whose license grant names
        // AllowOpenStudioPackage.
        if (ProjectLicenseUtils.IsValidPackageProject(project) && (ProjectLicenseUtils.IsImportedFromTmsPackage(project) || !ProjectLicenseUtils.IsImportedFromStudioPackage(project)))
          return true;
        validationMessage = StringResources.ProjectLicenseUtils_ProjectCannotBeOpened;
        if (!string.IsNullOrEmpty(validationMessage1))
          validationMessage = validationMessage + " " + validationMessage1;
        else
          validationMessage = validationMessage + " " + StringResources.ProjectLicenseUtils_CanOnlyOpenPackagesOrSingleDocuments;
      }
      catch (DirectoryNotFoundException)
      {
        // A missing directory refuses the project without any message.
        validationMessage = (string) null;
        return false;
      }
      catch (LicensingProviderException ex)
      {
        // A licensing provider error is shown to the user, and the project is then let through.
        LicenseUtils.ShowLicensingProviderException(ex);
        return true;
      }
      return false;
    }

    private static bool IsLoadedInMemoryFromLanguageCloud(IProject project)
    {
      return project.ProjectType == ProjectType.LanguageCloudProjectInMemory;
    }

    public static bool IsValidPackageProject(IProject project)
    {
      // The Count check guards the index 0 access; only the first import operation's package is
      // checked.
      return project.IsImported && project.ProjectPackageImportOperations.Count<IProjectPackageImport>() > 0 && project.ProjectPackageImportOperations[0].PackageExists;
    }

    public static bool IsValidInPlaceProject(
      IProject project,
      ITranslationProviderService translationProviderService,
      out string validationMessage,
      bool showPrompts)
    {
      validationMessage = (string) null;
      // Null unless the project has exactly one translatable file.
      ITranslatableFile translatableFile = ProjectLicenseUtils.VerifyAndGetSingleTranslatableFile(project);
      if (!project.IsInPlace || ProjectLicenseUtils.GetLanguageDirectionCount(project) > 1 || translatableFile == null)
        return false;
      // When the multiple translation memories feature is active, the memory checks are skipped.
      // Otherwise the validation uses the settings of the project that owns the single
      // translatable file.
      return GlobalServices.LicensingService.IsFeatureActive("AllowMultipleTranslationMemories") || ProjectLicenseUtils.IsValidInPlaceTranslationMemorySettings(translatableFile.Project, translationProviderService, out validationMessage, showPrompts);
    }

    public static bool IsImportedFromTmsPackage(IProject project)
    {
      // Reads the Grant value of the package's license info and matches by substring, so any grant
      // text containing that name passes.
      string setting = project.Settings.GetSettingsGroup("PackageLicenseInfo").GetSetting<string>("Grant").Value;
      return !string.IsNullOrEmpty(setting) && setting.Contains("AllowOpenStudioPackage");
    }

    private static bool IsImportedFromStudioPackage(IProject project)
    {
      return ProjectLicenseUtils.IsValidPackageProject(project) && project.ProjectType == ProjectType.StudioPackage;
    }

    private static bool IsValidLocalProject(IProject project)
    {
      return project.ProjectType == ProjectType.Local && !ProjectLicenseUtils.IsValidRemoteProject(project);
    }

    private static bool IsValidThirdPartyProject(IProject project)
    {
      return project.ProjectType == ProjectType.ThirdPartyPackage && !ProjectLicenseUtils.IsValidRemoteProject(project);
    }

    public static bool IsValidRemoteProject(IProject project)
    {
      return project.ProjectType == ProjectType.Server;
    }

    private static int GetLanguageDirectionCount(IProject project)
    {
      return project.LanguageDirections == null ? 0 : project.LanguageDirections.Length;
    }

    private static ITranslatableFile VerifyAndGetSingleTranslatableFile(IProject project)
    {
      ITranslatableFile[] translatableFiles = project.GetTranslatableFiles();
      return translatableFiles != null && translatableFiles.Length == 1 ? translatableFiles[0] : (ITranslatableFile) null;
    }

    public static bool IsValidInPlaceTranslationMemorySettings(
      IProject project,
      ITranslationProviderService translationProviderService,
      out string validationMessage,
      bool showPrompts)
    {
      validationMessage = (string) null;
      if (!project.IsInPlace)
        return false;
      ILanguageDirection[] languageDirections = project.LanguageDirections;
      // No language direction means there is no cascade to limit, so this passes.
      if (languageDirections == null || languageDirections.Length == 0)
        return true;
      if (languageDirections.Length > 1)
        return false;
      ILanguageDirection languageDirection = languageDirections[0];
      if (languageDirection == null)
        return false;
      // The language direction's own cascade is used only when it overrides its parent. Otherwise
      // the project-level cascade applies.
      ProjectCascadeItem cascadeItem = languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent ? languageDirection.CascadeItem : project.CascadeItem;
      return ProjectLicenseUtils.IsValidInPlaceCascade(languageDirection, cascadeItem, translationProviderService, showPrompts, out validationMessage);
    }

    /// <summary>
    /// Only providers that load and support the direction's language pair count. Each one must be a
    /// file-based memory, at most one may count, and it must be within the unit limit. Example: a
    /// cascade holds memory A with 120000 units against a limit of 100000, plus a provider lacking
    /// the pair. With prompts and a yes answer, A is removed and the result is true.
    /// </summary>
    public static bool IsValidInPlaceCascade(
      ILanguageDirection languageDirection,
      ProjectCascadeItem cascadeItem,
      ITranslationProviderService translationProviderService,
      bool showPrompts,
      out string validationMessage)
    {
      validationMessage = (string) null;
      // Counts matching providers, so a second match is refused.
      int num = 0;
      LanguagePair languagePair = new LanguagePair(languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo);
      ProjectCascadeEntryItem cascadeEntryItemToRemove = (ProjectCascadeEntryItem) null;
      foreach (ProjectCascadeEntryItem cascadeEntryItem in (IEnumerable<ProjectCascadeEntryItem>) cascadeItem.CascadeEntryItems)
      {
        ITranslationProviderItem entryItem = cascadeEntryItem.MainTranslationProviderItem;
        ITranslationProvider translationProvider = (ITranslationProvider) null;
        try
        {
          translationProvider = translationProviderService.TranslationProviderCache.GetTranslationProvider(entryItem.Uri, entryItem.State, translationProviderService.TranslationProviderCredentialStore, false);
        }
        catch
        {
        }
        if (translationProvider != null && translationProvider.GetLanguageDirection(languagePair) != null)
        {
          if (!(translationProvider is FileBasedTranslationMemory tm))
          {
            validationMessage = StringResources.ProjectLicenseUtils_TranslationProviderTypeNotSupported;
            return false;
          }
          ++num;
          if (num > 1)
          {
            validationMessage = StringResources.ProjectLicenseUtils_MoreThanOneTranslationMemory;
            return false;
          }
          string tuErrorMessage;
          if (!ProjectLicenseUtils.IsValidInPlaceTranslationMemory(tm, out tuErrorMessage))
          {
            if (showPrompts)
            {
              if (GlobalServices.MessageService.AskYesNoQuestion(StringResources.ProjectLicenseUtils_TuCountExceeded_RemoveQuestion) == Buttons.Yes)
              {
                // Removal waits until after the loop because the collection is being enumerated.
                // At most one entry can be marked, because any later match pushes the count past
                // one and returns first.
                cascadeEntryItemToRemove = cascadeEntryItem;
                continue;
              }
              validationMessage = tuErrorMessage;
              return false;
            }
            validationMessage = tuErrorMessage;
            return false;
          }
        }
      }
      // Changes the caller's cascade in place, so the accepted settings no longer include the
      // removed memory.
      if (cascadeEntryItemToRemove != null)
        cascadeItem.CascadeEntryItems.Remove(cascadeEntryItemToRemove);
      return true;
    }

    public static bool IsValidInPlaceTranslationMemory(
      FileBasedTranslationMemory tm,
      out string validationMessage)
    {
      validationMessage = (string) null;
      if (tm == null)
        return false;
      // The count comes from the memory's single language direction.
      int translationUnitCount = tm.LanguageDirection.GetTranslationUnitCount();
      // Example: 5000 units against a maximum of 3000 fails, and the message is formatted with
      // 5000 and 3000. With unlimited units licensed, the count is never compared.
      if (!LicenseUtils.AllowUnlimitedTranslationUnits && translationUnitCount > GlobalServices.LicensingService.MaxTranslationUnits.Value)
      {
        validationMessage = string.Format(StringResources.ProjectLicenseUtils_TuCountExceeded, (object) translationUnitCount, (object) GlobalServices.LicensingService.MaxTranslationUnits.Value);
        return false;
      }
      return true;
    }

    /// <summary>
    /// A fixed array of four automatic task identifiers, created once when the class is first used.
    /// </summary>
    public static string[] BannedTasks { get; } = new string[4]
    {
      "Garletor.ProjectApi.AutomaticTasks.Translate",
      "Garletor.ProjectApi.AutomaticTasks.ProjectTm",
      "Garletor.ProjectApi.AutomaticTasks.UpdateProjectTm",
      "Garletor.ProjectApi.AutomaticTasks.UpdateMasterTm"
    };
  }
}
