/*
 * Event arguments that carry one file path string, set once in the constructor and exposed
 * read-only.
 */
using System;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    public class FilePathEventArgs : EventArgs
    {
        private readonly string _filePath;

        public FilePathEventArgs(string filePath)
        {
            _filePath = filePath;
        }

        public string FilePath
        {
            get { return _filePath; }
        }
    }
}
