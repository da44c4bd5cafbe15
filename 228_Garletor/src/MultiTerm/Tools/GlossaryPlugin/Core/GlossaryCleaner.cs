using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// Cleans the selected project's termbases: the local termbases whose files are gone (glossaries nothing uses any
    /// more) are listed for the user, and the ones left checked are taken out of the project.
    /// </summary>
    public class GlossaryCleaner
    {
        /// <summary>
        /// The files of the project's local termbases that no longer exist.
        /// </summary>
        public static List<string> GetUnusedGlossaries(FileBasedProject project)
        {
            return project.GetTermbaseConfiguration().Termbases.OfType<LocalTermbase>()
                .Select(termbase => termbase.FilePath).Where(path => !File.Exists(path)).ToList();
        }

        public void Add(ProjectsController controller)
        {
            var project = controller.SelectedProjects.FirstOrDefault();
            if (project == null)
            {
                return;
            }
            var unused = GetUnusedGlossaries(project);
            if (unused.Count == 0)
            {
                return;
            }
            var window = new SelectTermbasesWindow();
            window.Termbases = unused;
            if (window.ShowDialog() == true)
            {
                Remove(project, unused);
            }
        }

        /// <summary>
        /// Takes the local termbases of the given files out of the project; the number taken out comes back.
        /// </summary>
        public static int Remove(FileBasedProject project, ICollection<string> termbasePaths)
        {
            var termbaseConfig = project.GetTermbaseConfiguration();
            var removed = termbaseConfig.Termbases.RemoveAll(termbase => termbase is LocalTermbase local
                && termbasePaths.Contains(local.FilePath, StringComparer.OrdinalIgnoreCase));
            if (removed > 0)
            {
                project.UpdateTermbaseConfiguration(termbaseConfig);
                Logger.Instance.log("Removed " + removed + " unused glossaries from " + project.GetProjectInfo().Name);
            }
            return removed;
        }
    }
}
