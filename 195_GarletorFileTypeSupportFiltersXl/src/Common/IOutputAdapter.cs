using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// Handle all transformation request.
    /// </summary>
    internal interface IOutputAdapter
    {
        /// <summary>
        /// Returns a path string built from the given source XLIFF path.
        /// </summary>
        String ExtractFile(String sourceXliff);

        /// <summary>
        /// Replace its targetXliff with tempXliff.
        /// </summary>
        /// <param name="sourceXliff"></param>
        /// <param name="targetXliff"></param>
        /// <param name="tempXliff"></param>
        void ReplaceFile(String sourceXliff, String targetXliff, String tempXliff);
    }
}
