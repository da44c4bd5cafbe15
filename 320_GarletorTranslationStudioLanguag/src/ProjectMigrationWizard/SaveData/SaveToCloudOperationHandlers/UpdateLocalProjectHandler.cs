/*
 * Converts a local project into a Language Cloud project as one step in a chain of handlers.
 * Handle downloads the cloud project model and the id mapping and backs up the project file. It
 * then renames the project and applies the cloud settings and translation provider, saves, and
 * rewrites the ids in the project XML. It also repoints the current-project user setting. Any
 * exception restores the backup and is rethrown, so the chain stops. In both cases the finally
 * block re-imports the project from disk into the wizard data and saves it. Migration data holding
 * the old-to-new id associations is attached only on success.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class UpdateLocalProjectHandler : Handler<MigrateToCloudRequestData>
    {
        private readonly ILogger _logger;
        private readonly IProjectMigrationWizardData _projectMigrationWizardData;
        private readonly IFile _fileWrapper;
        /// <summary>
        /// Set only after the backup copy succeeds and reset at the start of each Handle.
        /// RevertProject treats a null or empty value as "nothing to restore".
        /// </summary>
        private string _bkpFileName;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly Garletor.ApiClientSdk.StudioBFF.IStudioBFFService _studioBFFService;
        private readonly IXmlProjectIdsReplacer _xmlProjectIdsReplacer;
        private readonly IUserSettingsService _userSettingsService;
        private readonly ILanguageCloudProjectSettingsConverter _cloudProjectSettingsConverter;
        private const string LCProject = "LC project";
        private const string LcProviderUriPrefix = "languagecloud.translation.http";
        private const string CurrentProjectGuid_Setting = "CurrentProjectGuid";

        public UpdateLocalProjectHandler(ILogger logger,
            IProjectMigrationWizardData projectMigrationWizardData,
            IFile fileWrapper,
            ILanguageCloudService languageCloudService,
            Garletor.ApiClientSdk.StudioBFF.IStudioBFFService studioBFFService,
            IXmlProjectIdsReplacer xmlProjectIdsReplacer,
            IUserSettingsService userSettingsService,
            ILanguageCloudProjectSettingsConverter cloudProjectSettingsConverter)
        {
            _logger = logger;
            _projectMigrationWizardData = projectMigrationWizardData;
            _fileWrapper = fileWrapper;
            _languageCloudService = languageCloudService;
            _studioBFFService = studioBFFService;
            _xmlProjectIdsReplacer = xmlProjectIdsReplacer;
            _userSettingsService = userSettingsService;
            _cloudProjectSettingsConverter = cloudProjectSettingsConverter;
        }

        public override void Handle(MigrateToCloudRequestData migrateToCloudRequestData)
        {
            IProject project = _projectMigrationWizardData.Project;
            IProjectsProvider projectsProvider = project.ProjectsProvider;
            // Updated after a rename, so the finally block imports the file from its current path.
            var projectFilePath = project.ProjectFilePath;
            bool isConversionSucceeded = false;
            _bkpFileName = null;
            MigrationData migrationData = null;
            try
            {
                Dictionary<string, string> fileIdsToReplace = null;

                // Both requests run at the same time. WhenAll then blocks this thread until both
                // finish, and a failure of either surfaces here as an exception. No backup exists
                // yet at that point, so the revert in the catch does nothing.
                var downloadProjectTask = _studioBFFService.DownloadProjectAsync(migrateToCloudRequestData.LCProjectId.ToGuid().ToString(), true);
                var idMappingTask = _studioBFFService.GetCloudProjectIdMapppingAsync(migrateToCloudRequestData.LCProjectId.ToGuid().ToString());
                Task.WhenAll(downloadProjectTask, idMappingTask).GetAwaiter().GetResult();

                ApiClientSdk.StudioBFF.Models.ProjectModelDownload projectMorelDownload = downloadProjectTask.Result;
                ApiClientSdk.StudioBFF.Models.IdMapping idMapping = idMappingTask.Result;

                _logger.LogInformation($"Source Files:\n{string.Join("\n", projectMorelDownload.SourceFiles.Select(s => $"{s.Name} -- {s.Id}"))}");
                _logger.LogInformation($"Target Files:\n{string.Join("\n", projectMorelDownload.TargetFiles.Select(t => $"{t.Name} -- {t.Id}"))}");
                // Any earlier backup is removed first. A failed delete is only logged, and the
                // copy below is still tried.
                var bkpFileName = project.ProjectFilePath + ".bkp";
                try
                {
                    _fileWrapper.Delete(bkpFileName);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Delete failed: {file}", bkpFileName);
                }
                _fileWrapper.Copy(project.ProjectFilePath, bkpFileName);
                // Recorded only after the copy, so a failed copy never leads RevertProject to move
                // a missing or stale backup.
                _bkpFileName = bkpFileName;

                // The local Guid is kept to build the project id association and to compare
                // against the current-project user setting.
                Guid previousProjectGuid = project.Guid;
                // Renames only when the names differ, then re-reads the path, because the rename
                // can change ProjectFilePath.
                if (!project.Name.Equals(projectMorelDownload.Name))
                {
                    project.ChangeProjectName(projectMorelDownload.Name);
                    projectFilePath = project.ProjectFilePath;
                }

                // Marks the project as belonging to the selected tenant and as cloud-origin before
                // the settings and provider cascade are synced.
                project.AccountId = _languageCloudService.ApiContext.SelectedTenantId;
                project.ProjectOrigin = LCProject;
                _cloudProjectSettingsConverter.SetSettings(project, projectMorelDownload);
                SyncTranslationProviders(project, projectMorelDownload);

                // The project is saved and unloaded before its XML is edited directly on disk, so
                // every change above is already in the file that ReplaceProjectIds rewrites.
                project.Save();
                project.Unload();
                (fileIdsToReplace, migrationData) = CreateMigrationData(migrateToCloudRequestData, project.GetAllProjectFiles(), previousProjectGuid, idMapping);
                // A project without a customer yields null here.
                migrationData.PackageProjectCustomer = CreateCustomerMigrationData(project.Customer);

                //Xml manipulation
                _xmlProjectIdsReplacer.ReplaceProjectIds(projectFilePath, migrateToCloudRequestData.LCProjectId, fileIdsToReplace);
                // Reading the files above loaded the project again: unloaded, it reads the rewritten file.
                project.Unload();

                // The stored current-project Guid is switched to the cloud id only if it still
                // points to this project's old local Guid. Any other value is left untouched.
                Setting<Guid> configurationValue = _userSettingsService.UserSettings
                    .GetSettingsGroup("ProjectManagementService").GetSetting<Guid>(CurrentProjectGuid_Setting);
                if (configurationValue.Value.Equals(previousProjectGuid))
                {
                    configurationValue.Value = migrateToCloudRequestData.LCProjectId.ToGuid();
                }

                isConversionSucceeded = true;
            }
            catch (Exception exception)
            {
                // Restores the backup onto the path the wizard data's project currently reports.
                // The exception is then logged and rethrown, so base.Handle is skipped.
                RevertProject();
                _logger.LogError(exception, exception.Message);
                throw;
            }
            finally
            {
                //Reload the project
                _projectMigrationWizardData.Project = projectsProvider.ImportProject(projectFilePath);
                // The finally block runs on success and failure alike. It re-imports the project
                // from projectFilePath, replaces the wizard data's project with it, and saves both
                // the project and the provider. Migration data is attached only when the
                // conversion completed.
                if (isConversionSucceeded && migrationData != null)
                {
                    _projectMigrationWizardData.Project.MigrationData = migrationData;
                }
                _projectMigrationWizardData.Project.Save();
                projectsProvider.Save();
            }

            // Logs the Guid of the re-imported project, which reflects the rewritten XML.
            _logger.LogInformation($"Project {project.Name} has the id {_projectMigrationWizardData.Project.Guid} after changing it when migration completed");
            // Reached only without an exception, so the next handler runs only after a successful
            // conversion.
            base.Handle(migrateToCloudRequestData);
        }

        /// <summary>
        /// The result pairs the project's old local Guid with the cloud id, and each language
        /// file's old id with its new one. Both ids in each mapping go through Guid.Parse, so a
        /// non-GUID string throws into Handle's catch. ToDictionary throws if two mappings share an
        /// OldId.
        /// </summary>
        private (Dictionary<string, string>, MigrationData) CreateMigrationData(MigrateToCloudRequestData migrateToCloudRequestData, IProjectFile[] projectFiles, Guid projectGuid, ApiClientSdk.StudioBFF.Models.IdMapping idMapping)
        {
            var associationMigrationData = new MigrationData
            {
                ProjectIdAssoication = new IdAssociation
                {
                    NewId = migrateToCloudRequestData.LCProjectId.ToGuid(),
                    OldId = projectGuid,
                    AssociationType = IdAssociationType.Project
                },
                FileIdAssociations = new List<IdAssociation>()
            };

            Dictionary<string, string> fileIdsToReplace = idMapping.FileIdMapping.ToDictionary(mapping => mapping.OldId, mapping => mapping.NewId);
            _logger.LogInformation("Langugae file id mappings received from bff");
            foreach (KeyValuePair<string, string> keyValuePair in fileIdsToReplace)
            {
                _logger.LogInformation($"Old id {keyValuePair.Key} ---- New id {keyValuePair.Value}");
                associationMigrationData.FileIdAssociations.Add(new IdAssociation
                {
                    OldId = Guid.Parse(keyValuePair.Key),
                    NewId = Guid.Parse(keyValuePair.Value),
                    AssociationType = IdAssociationType.LanguageFile
                });
            }

            // Runs after the association loop, so the added project-file ids go to the XML rewrite
            // but not into FileIdAssociations.
            ReplaceProjectFilesId(projectFiles, fileIdsToReplace);

            _logger.LogInformation("All id's expected to be replaced:");
            // Logs each file's current ids as the expected result after the replacement.
            projectFiles.ToList().ForEach(file =>
            {
                var languageFile = file as ILanguageFile;
                _logger.LogInformation($"Langugage file {languageFile.Filename} id {languageFile.Guid} {languageFile.Language} has project file id {languageFile.ProjectFileGuid}");
            });

            return (fileIdsToReplace, associationMigrationData);
        }

        private Customer CreateCustomerMigrationData(ICustomer projectCustomer)
        {
            if (projectCustomer == null)
            {
                return null;
            }
            return new Customer
            {
                Guid = projectCustomer.Guid,
                Name = projectCustomer.Name,
                Email = projectCustomer.Email
            };
        }

        /// <summary>
        /// For each language file whose Guid (in Guid.ToString form) is a key in the map, its
        /// ProjectFileGuid is mapped to the same new id, unless that project file id is already a
        /// key (compared case-insensitively). For example, with language file A→X and project file
        /// P, P→X is added. A second language file under P mapping to Y is then skipped, so the
        /// first mapping wins.
        /// </summary>
        private void ReplaceProjectFilesId(IProjectFile[] projectFiles, Dictionary<string, string> idsToReplace)
        {
            _logger.LogInformation("Project file ids added to mapping");
            projectFiles.ToList().ForEach(file =>
            {
                if (file is ILanguageFile languageFile)
                {
                    if (idsToReplace.TryGetValue(languageFile.Guid.ToString(), out var foundProjectFile))
                    {
                        if (!idsToReplace.Any(idPair => idPair.Key.Equals(languageFile.ProjectFileGuid.ToString(), StringComparison.OrdinalIgnoreCase)))
                        {
                            _logger.LogInformation($"Project file {languageFile.Filename}: old id {languageFile.ProjectFileGuid} ---- New Id {foundProjectFile}");
                            idsToReplace.Add(languageFile.ProjectFileGuid.ToString(), foundProjectFile);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Does nothing when no backup was recorded. Otherwise it deletes the current project file
        /// and moves the .bkp file into its place.
        /// </summary>
        private void RevertProject()
        {
            if (string.IsNullOrEmpty(_bkpFileName))
            {
                return;
            }
            _fileWrapper.Delete(_projectMigrationWizardData.Project.ProjectFilePath);
            _fileWrapper.Move(_bkpFileName, _projectMigrationWizardData.Project.ProjectFilePath);
        }

        private void SyncTranslationProviders(IProject project, ApiClientSdk.StudioBFF.Models.ProjectModelDownload download)
        {
            if (string.IsNullOrWhiteSpace(download.TranslationProfileId) || string.IsNullOrWhiteSpace(download.TranslationProfileName))
            {
                return;
            }
            var cascade = project.CascadeItem;
            IList<ProjectCascadeEntryItem> cascadeItems = cascade.CascadeEntryItems;
            // Snapshot taken because the live list is cleared below.
            var existingItems = cascadeItems.ToList();
            var itemsToReinsert = existingItems.Where(e => !IsLcProvider(e)).ToList();
            // Only the first Language Cloud entry is considered. Any further ones are dropped,
            // because they are excluded from itemsToReinsert.
            var matchingEntryItem = existingItems.FirstOrDefault(IsLcProvider);
            String uriEncodedProfileName = Uri.EscapeDataString(download.TranslationProfileName);
            var url = LcProviderUriPrefix + "://" + download.TranslationProfileId +
                      "?SmartLookupEnabled=false&ProfileName=" + uriEncodedProfileName;
            var translationProviderUri = new Uri(url, UriKind.Absolute);
            // The existing entry is kept only when its main provider URI equals the built one
            // exactly. Otherwise it is replaced by a new entry.
            bool mustInsert = matchingEntryItem == null || !matchingEntryItem.MainTranslationProviderItem.Uri.Equals(translationProviderUri);

            // The cascade is cleared and rebuilt inside one BeginEdit/EndEdit pair.
            cascade.BeginEdit();
            cascadeItems.Clear();
            if (mustInsert)
            {
                // The new entry holds the profile URI and an empty list of extra provider items.
                var translationProviderItem = new TranslationProviderItem(translationProviderUri, "", true);
                var cascadeEntryItem = new ProjectCascadeEntryItem(translationProviderItem, new List<ITranslationProviderItem>(), true, true, true, 0);
                //should be only 1 to insert the LC provider in the 1st entry
                cascadeItems.Insert(0, cascadeEntryItem);
            }
            else
            {
                cascadeItems.Add(matchingEntryItem);
            }
            
            foreach (ProjectCascadeEntryItem itemToReinsert in itemsToReinsert)
            {
                cascadeItems.Add(itemToReinsert);
            }
            cascade.EndEdit();
            // Saved here as well, and Handle saves the project again afterwards.
            project.Save();
        }

        /// <summary>
        /// Matches on the scheme prefix of the absolute URI, ignoring case, so any profile id
        /// counts as a Language Cloud provider.
        /// </summary>
        internal static bool IsLcProvider(ProjectCascadeEntryItem e)
        {
            return e.MainTranslationProviderItem.Uri.AbsoluteUri.StartsWith(LcProviderUriPrefix + "://",
                StringComparison.OrdinalIgnoreCase);
        }
    }
}
