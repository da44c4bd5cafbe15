using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// Imports glossaries (spreadsheets, CSV and text files) into the selected project: the glossary converter turns
    /// each into a termbase beside it (same name, .sdltb), which is added to the project's termbases with its languages
    /// mapped to the project's.
    /// </summary>
    public class GlossaryImporter
    {
        public const string TermbaseExtension = ".sdltb";

        public void Add(ProjectsController controller)
        {
            var project = controller.SelectedProjects.FirstOrDefault();
            if (project == null)
            {
                return;
            }
            using (var dialog = new OpenFileDialog { Filter = Resources.Resources.FileDialogSupportedFiles + "|" + Resources.Resources.AllFiles, Multiselect = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                var files = dialog.FileNames.Where(file => !File.Exists(TermbasePath(file))
                    || MessageBox.Show(string.Format(Resources.Resources.AskOverwriteFile, TermbasePath(file)), Resources.Resources.ErrFileExistsHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes).ToList();
                foreach (var error in Import(project, files))
                {
                    MessageBox.Show(error, Resources.Resources.ErrorMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Converts the glossaries and adds their termbases to the project; what went wrong comes back, one message a
        /// glossary (none when all came in).
        /// </summary>
        public List<string> Import(FileBasedProject project, IEnumerable<string> glossaries)
        {
            var errors = new List<string>();
            foreach (var glossary in glossaries)
            {
                var termbasePath = TermbasePath(glossary);
                if (GlossaryConverterDriver.RunConverter(ConversionSettings.Arguments("import", glossary)) != 0 || !File.Exists(termbasePath))
                {
                    errors.Add(string.Format(Resources.Resources.ErrFileNotFound, termbasePath));
                    continue;
                }
                var error = AddToProject(project, termbasePath);
                if (error != null)
                {
                    errors.Add(error);
                }
            }
            return errors;
        }

        public static string TermbasePath(string glossary)
        {
            return Path.ChangeExtension(glossary, TermbaseExtension);
        }

        /// <summary>
        /// Adds the termbase file to the project's termbases (once) and maps its languages to the project's; the
        /// error comes back when the terminology program, which reads the termbase's languages, is not there.
        /// </summary>
        internal static string AddToProject(FileBasedProject project, string termbasePath)
        {
            using (var multiTerm = MultiTermFactory.GetMultiTerm())
            {
                if (multiTerm == null)
                {
                    return Resources.Resources.ErrMultiTermNotFound;
                }
            }
            var termbaseConfig = project.GetTermbaseConfiguration();
            if (!termbaseConfig.Termbases.OfType<LocalTermbase>().Any(termbase => string.Equals(termbase.FilePath, termbasePath, StringComparison.OrdinalIgnoreCase)))
            {
                termbaseConfig.Termbases.Add(new LocalTermbase(termbasePath));
            }
            new LanguageMapper().AddTermbase(project, termbaseConfig, termbasePath);
            return null;
        }
    }
}
