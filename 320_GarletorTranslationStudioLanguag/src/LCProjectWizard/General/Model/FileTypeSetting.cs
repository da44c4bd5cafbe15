/*
 * Describes one file type definition, with its id, name, description and the file extensions it
 * claims. The scan job tests these extensions.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model
{
    [DebuggerDisplay("FileTypeSetting: {FileTypeName}, {FileTypeDefinitionId}")]
    public class FileTypeSetting
    {
        public string FileTypeDefinitionId { get; set; }

        public string FileTypeName { get; set; }

        public string FileTypeDescription { get; set; }

        /// <summary>
        /// Matched against a file's extension with a substring test.
        /// </summary>
        public ICollection<string> FileTypeExtensions { get; set; }
    }
}
