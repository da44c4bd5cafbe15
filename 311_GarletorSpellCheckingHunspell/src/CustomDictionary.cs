using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Garletor.SpellChecking.Hunspell
{
    /// <summary>
    /// A user's word list in Hunspell's dictionary form: a ".dic" file whose first non-empty line is the number of
    /// words, followed by one word a line, in UTF-8.
    /// </summary>
    public class CustomDictionary
    {
        public const string FileExtension = ".dic";

        private readonly HashSet<string> _words = new HashSet<string>(StringComparer.Ordinal);

        private CustomDictionary(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        public ISet<string> Words => _words;

        /// <summary>
        /// The file of a word list: the root as a path when it is one, else a name in the directory.
        /// </summary>
        public static string GetFilePath(string directory, string fileNameRoot)
        {
            try
            {
                return Path.Combine(directory, fileNameRoot + FileExtension);
            }
            catch (ArgumentException e)
            {
                throw new InvalidOperationException(string.Format(StringResources.CustomDictionary_Error_InvalidFilePath, fileNameRoot, fileNameRoot, e.Message), e);
            }
        }

        /// <summary>
        /// Writes an empty word list, unless one is there and may not be overwritten.
        /// </summary>
        public static string CreateNewCustomDictionary(string directory, string fileNameRoot, bool overwrite)
        {
            string filePath = GetFilePath(directory, fileNameRoot);
            if (overwrite || !File.Exists(filePath))
            {
                new CustomDictionary(filePath).Save();
            }
            return filePath;
        }

        /// <summary>
        /// Reads a word list, checking that the count on its first line matches its words.
        /// </summary>
        public static CustomDictionary Load(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(string.Format(StringResources.CustomDictionary_Exception_CannotFindFile, filePath), filePath);
            }
            var dictionary = new CustomDictionary(filePath);
            int? statedCount = null;
            int wordCount = 0;
            foreach (string rawLine in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                string line = rawLine.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (statedCount == null)
                {
                    if (!int.TryParse(line, out int count))
                    {
                        throw new InvalidDataException(char.IsDigit(line[0])
                            ? string.Format(StringResources.CustomDictionary_Error_InvalidWordCount, filePath, line)
                            : string.Format(StringResources.CustomDictionary_Error_NoWordCount, filePath));
                    }
                    statedCount = count;
                    continue;
                }
                wordCount++;
                dictionary._words.Add(line);
            }
            if (statedCount == null)
            {
                throw new InvalidDataException(string.Format(StringResources.CustomDictionary_Error_NoWordCount, filePath));
            }
            if (statedCount.Value != wordCount)
            {
                throw new InvalidDataException(string.Format(StringResources.CustomDictionary_Error_WordCountNotMatch, filePath, statedCount.Value, wordCount));
            }
            return dictionary;
        }

        public bool Contains(string word) => _words.Contains(word);

        public void Save()
        {
            var lines = new List<string> { _words.Count.ToString() };
            lines.AddRange(_words);
            File.WriteAllLines(FilePath, lines, new UTF8Encoding(false));
        }
    }
}
