/*
 * Builds the filter string for an open-file dialog by appending each converter's own filter to the
 * standard translation memory filter.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
    internal class FileBasedTmConverterFileFilter : IFileBasedTmConverterFileFilter
    {
        public string GetOpenTmFileFilter(IEnumerable<IFileBasedTranslationMemoryConverter> fileBasedTmConverters)
        {
            var filter = FileTypes.TranslationMemoryFileFilter;

            // Each converter adds a pipe and then its filter, so an empty sequence returns the
            // base filter unchanged.
            foreach (var fileBasedTmConverter in fileBasedTmConverters)
            {
                filter += "|";
                filter += fileBasedTmConverter.FileFilter;
            }

            return filter;
        }
    }
}
