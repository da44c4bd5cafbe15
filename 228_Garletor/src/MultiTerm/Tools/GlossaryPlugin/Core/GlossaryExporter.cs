using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// Exports the selected project's local termbases as glossaries: the glossary converter writes a spreadsheet
    /// beside each termbase (same name, .xlsx).
    /// </summary>
    public class GlossaryExporter
    {
        public const string GlossaryExtension = ".xlsx";

        public void Add(ProjectsController controller)
        {
            var project = controller.SelectedProjects.FirstOrDefault();
            if (project == null)
            {
                return;
            }
            foreach (var glossary in Export(project))
            {
                var message = glossary.Value ? string.Format(Resources.Resources.SavedToFile, glossary.Key) : string.Format(Resources.Resources.ErrCantSaveSpreadsheet, glossary.Key);
                MessageBox.Show(message, glossary.Value ? Resources.Resources.InformationMessageBoxTitle : Resources.Resources.ErrorMessageBoxTitle,
                    MessageBoxButtons.OK, glossary.Value ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The glossary of each local termbase of the project, with whether the converter wrote it.
        /// </summary>
        public Dictionary<string, bool> Export(FileBasedProject project)
        {
            var result = new Dictionary<string, bool>();
            foreach (var termbase in project.GetTermbaseConfiguration(false).Termbases.Where(termbase => termbase.GetType() == typeof(LocalTermbase)).Cast<LocalTermbase>())
            {
                var glossary = Path.ChangeExtension(termbase.FilePath, GlossaryExtension);
                result[glossary] = GlossaryConverterDriver.RunConverter(ConversionSettings.Arguments("export", termbase.FilePath)) == 0 && File.Exists(glossary);
            }
            return result;
        }
    }
}
