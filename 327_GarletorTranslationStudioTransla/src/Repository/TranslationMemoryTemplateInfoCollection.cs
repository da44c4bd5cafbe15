using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents a collection of <see cref="ITranslationMemoryTemplateInfo"/> objects.
    /// </summary>
    public class TranslationMemoryTemplateInfoCollection : ReadOnlyCollection<ITranslationMemoryTemplateInfo>
    {
        /// <summary>
        /// Creates a new instance of the <see
        /// cref="TranslationMemoryTemplateInfoCollection"/> object.
        /// </summary>
        /// <param name="list">List containing the TM Template
        /// information.</param>
        internal TranslationMemoryTemplateInfoCollection(List<ITranslationMemoryTemplateInfo> list)
            : base(list)
        {
        }

        /// <summary>
        /// TM Template information for the specified TM Template path. If path
        /// does not exist this value will be <code>null</code>.
        /// </summary>
        public ITranslationMemoryTemplateInfo this[string tmTemplateFilePath]
        {
            // Returns null rather than throwing when no template has the given path.
            get
            {
                int index = IndexOf(tmTemplateFilePath);
                return index == -1 ? null : this[index];
            }
        }

        /// <summary>
        /// Finds the index in the collection of the TM Template with the
        /// specified path.
        /// </summary>
        /// <param name="tmTemplateFilePath"> The path to search in the entire
        /// collection.</param>
        /// <returns>If found, returns the zero-based index; otherwise, returns
        /// -1.</returns>
        public int IndexOf(string tmTemplateFilePath)
        {
            // A linear scan, so each lookup costs O(n); with duplicate paths the first entry wins.
            for (var i = 0; i < Count; i++)
            {
                // Static Equals compares ordinally and case-sensitively, so paths differing only
                // in case or separators do not match; a null path matches an entry whose FilePath
                // is null.
                if (Equals(this[i].FilePath, tmTemplateFilePath))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
