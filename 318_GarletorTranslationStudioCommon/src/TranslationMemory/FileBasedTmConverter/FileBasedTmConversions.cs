using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
    /// <summary>
    /// This class contains the results of file-based TM conversions.
    /// </summary>
    public class FileBasedTmConversions : List<FileBasedTmConversion>
    {
        public FileBasedTmConversions()
        {
        }

        /// <summary>
        /// Returns whether the TM at the specified location requires conversion.
        /// </summary>
        public bool RequiresConversion(string tmFilePath)
        {
            return GetTmConversion(tmFilePath) != null;
        }

        /// <summary>
        /// Returns whether the TM at the specified location is already converted.
        /// </summary>
        public bool IsConverted(string tmFilePath)
        {
            var fileBasedTmConversion = GetTmConversion(tmFilePath);
            // A conversion entry alone only marks the file as needing conversion; it counts as
            // converted once at least one output memory exists.
            return fileBasedTmConversion != null && fileBasedTmConversion.OutputTranslationMemories.Any();
        }

        /// <summary>
        /// Returns a list of the converted file paths (.sdltm) of the given FZM or (S)TMX.
        /// </summary>
        /// <returns>An array of the converted file paths or null if it doesn't contain the uri.</returns>
        public string[] GetConvertedFilePaths(string tmFilePath)
        {
            var conversion = GetTmConversion(tmFilePath);
            // Returns null when the path is unknown, and an empty array when it is known but has
            // no outputs yet.
            return conversion?.OutputTranslationMemories.Select(otm => otm.TranslationMemory.Uri.LocalPath).ToArray();
        }

        private FileBasedTmConversion GetTmConversion(string tmFilePath)
        {
            // Paths are compared case-insensitively, matching Windows file system behaviour; the
            // first matching entry wins if duplicates were added, and an entry with a null
            // OriginalFilePath throws here.
            return this.FirstOrDefault(conv =>
                conv.OriginalFilePath.Equals(tmFilePath, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
