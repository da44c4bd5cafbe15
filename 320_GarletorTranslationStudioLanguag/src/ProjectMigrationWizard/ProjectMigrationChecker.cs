/*
 * Finds which cloud projects the service says need migration, grouped by migration type. Only
 * projects that are cloud projects, exist, and have no file with a non-empty in-project path are
 * sent to the StudioBFF service. The projects are then grouped under each migration type the
 * service reports. The result is an empty dictionary when no project qualifies or the service
 * reports no items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard
{
    public class ProjectMigrationChecker : IProjectMigrationChecker
    {
        public async Task<Dictionary<string, List<IProject>>> CheckForMigrationAsync(IStudioBFFService studioBFFService, List<IProject> projects)
        {
            var projectsToBeMigrated = new Dictionary<string, List<IProject>>();
            var lcProjects = projects.Where(p => p.IsLCProject && p.Exists && !HasFolderStructure(p))
                .Select(p => p.Guid.ToString());

            if (lcProjects.Any())
            {
                MigrationTypeResponse migrations = await studioBFFService.CheckProjectsForMigrationAsync(lcProjects.ToArray()).ConfigureAwait(false);
                if (migrations.ItemsCount > 0)
                {
                    var migrationTypes = migrations.Items.Select(i => i.Type).Distinct();
                    foreach (var migrationType in migrationTypes)
                    {
                        // Projects are matched by comparing the service's ProjectId with each
                        // project's Guid string, so a project reported under several types appears
                        // in each list. Distinct on the types keeps Add from throwing on a
                        // repeated key.
                        projectsToBeMigrated.Add(migrationType, projects.Where(p => migrations.Items.Any(m => m.Type == migrationType && m.ProjectId == p.Guid.ToString())).ToList());
                    } 
                }
            }
            
            return projectsToBeMigrated;
        }
        
        /// <summary>
        /// True as soon as any file has a non-empty PathInProject; a project with no files counts
        /// as having no folder structure and stays eligible.
        /// </summary>
        private bool HasFolderStructure(IProject languageCloudProject)
        {
            return languageCloudProject.GetAllProjectFiles()
                .Any(f => !string.IsNullOrEmpty(f.PathInProject));
        }
    }
}
