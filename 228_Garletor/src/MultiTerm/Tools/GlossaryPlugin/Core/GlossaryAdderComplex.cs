using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// Adds a new termbase of the user's own design to the selected project: the terminology program's definition
    /// wizard makes its definition (name, description, languages and fields), and the termbase is made from it in the
    /// project's folder (Tb/NAME.sdltb).
    /// </summary>
    public class GlossaryAdderComplex
    {
        public void Add(ProjectsController controller)
        {
            var project = controller.SelectedProjects.FirstOrDefault();
            if (project == null)
            {
                return;
            }
            string termbasePath;
            using (var multiTerm = MultiTermFactory.GetMultiTerm())
            {
                if (multiTerm == null)
                {
                    MessageBox.Show(Resources.Resources.ErrMultiTermNotFound, Resources.Resources.ErrorMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                var definition = multiTerm.CreateXdt(out var name, out var description);
                if (definition == null)
                {
                    // The user left the wizard.
                    return;
                }
                name = TermbaseDefinitionGenerator.MakeNameSafe(name);
                termbasePath = GlossaryAdderSimple.NewTermbasePath(project.GetProjectInfo().LocalProjectFolder, name);
                multiTerm.CreateTermbase(definition, termbasePath, name, description);
                File.Delete(definition);
            }
            var error = GlossaryImporter.AddToProject(project, termbasePath);
            if (error != null)
            {
                MessageBox.Show(error, Resources.Resources.ErrorMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
