namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    /// <summary>
    /// Opens the retrofit alignment for a file given by the path of its alignment file.
    /// </summary>
    public interface IGotoRetrofitAlignment
    {
        /// <summary>
        /// Opens the Retrofit Alignment for the given file.
        /// </summary>
        /// <param name="retrofitAlignmentFilePath">The path of the retrofit alignment file.</param>
        void OpenRetrofitAlignment(string retrofitAlignmentFilePath);

        /// <summary>
        /// Opens the folder the retrofit files share.
        /// </summary>
        /// <param name="retrofitFilePaths">The paths of the retrofit files.</param>
        void GotoRetrofitFolder(string[] retrofitFilePaths);
    }
}
