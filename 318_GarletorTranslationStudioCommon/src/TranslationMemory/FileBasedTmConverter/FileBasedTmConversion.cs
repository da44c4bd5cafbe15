using System.Collections.Generic;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
    public class FileBasedTmConversion
    {
        public FileBasedTmConversion()
        {
            // Starts empty; an entry with no outputs means the file is known but not yet
            // converted.
            OutputTranslationMemories = new List<IOutputTranslationMemory>();
        }

        /// <summary>
        /// Gets or sets the original file path (FzM or (S)TMX).
        /// </summary>
        public string OriginalFilePath { get; set; }

        /// <summary>
        /// Gets or sets the file-based TM converter.
        /// </summary>
        public IFileBasedTranslationMemoryConverter Converter { get; set; }

        /// <summary>
        /// Gets a list of the output translation memories.
        /// </summary>
        public List<IOutputTranslationMemory> OutputTranslationMemories { get; set; }
    }
}
