using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// Adds a new, empty termbase to the selected project: its definition holds the project's languages (source
    /// first) and no other field; the file is made in the project's folder (Tb/NAME.sdltb) by the terminology
    /// program.
    /// </summary>
    public class GlossaryAdderSimple
    {
        public void Add(ProjectsController controller)
        {
            var project = controller.SelectedProjects.FirstOrDefault();
            if (project == null)
            {
                return;
            }
            var error = Add(project);
            if (error != null)
            {
                MessageBox.Show(error, Resources.Resources.ErrorMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Makes the termbase and adds it to the project; the error comes back when it can't.
        /// </summary>
        public string Add(FileBasedProject project)
        {
            var info = project.GetProjectInfo();
            using (var multiTerm = MultiTermFactory.GetMultiTerm())
            {
                if (multiTerm == null)
                {
                    return Resources.Resources.ErrMultiTermNotFound;
                }
                var name = TermbaseDefinitionGenerator.MakeNameSafe(info.Name);
                var generator = new TermbaseDefinitionGenerator { Attributes = new Dictionary<string, string> { { "description", Resources.Resources.TermbaseDescription } } };
                var definition = generator.CreateTermbaseDefinition(LanguageFields(new[] { info.SourceLanguage }.Concat(info.TargetLanguages)));
                var termbasePath = NewTermbasePath(info.LocalProjectFolder, name);
                multiTerm.CreateTermbase(definition, termbasePath, name, Resources.Resources.TermbaseDescription);
                File.Delete(definition);
                return GlossaryImporter.AddToProject(project, termbasePath);
            }
        }

        /// <summary>
        /// One language field a language, named by the terminology program's name for it; languages it doesn't know
        /// are left out.
        /// </summary>
        public static List<FieldDefinition> LanguageFields(IEnumerable<Language> languages)
        {
            var fields = new List<FieldDefinition>();
            foreach (var language in languages)
            {
                var name = LanguageMapper.GetBestMatch(language.IsoAbbreviation);
                if (name == null || fields.Any(field => field.Name == name))
                {
                    continue;
                }
                fields.Add(new FieldDefinition(name, FieldDefinition.tFieldType.Language) { LanguageName = name, LanguageCode = DrarovexMapper.NameToDrarovexCode(name) });
            }
            return fields;
        }

        /// <summary>
        /// Tb/NAME.sdltb in the project's folder; NAME (2), NAME (3)… when that file exists.
        /// </summary>
        public static string NewTermbasePath(string projectFolder, string name)
        {
            var folder = Path.Combine(projectFolder, "Tb");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name + GlossaryImporter.TermbaseExtension);
            for (var i = 2; File.Exists(path); i++)
            {
                path = Path.Combine(folder, name + " (" + i + ")" + GlossaryImporter.TermbaseExtension);
            }
            return path;
        }
    }
}
