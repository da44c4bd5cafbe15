/*
 * Plain data holder naming a file type configuration by its name, its id and its location name.
 */
using System.Diagnostics;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model
{
    [DebuggerDisplay("FileTypeConfiguration: {Name}, {ConfigurationId}")]
    public class FileTypeConfiguration
    {
        public string Name { get; set; }

        public string ConfigurationId { get; set; }

        public string LocationName { get; set; }
    }
}
