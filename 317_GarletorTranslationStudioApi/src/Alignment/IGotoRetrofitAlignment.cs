/*
 * Declares opening a retrofit alignment file, or opening the folder of given retrofit file paths.
 */
namespace Garletor.TranslationStudio.Api.Alignment
{
    public interface IGotoRetrofitAlignment
    {
        void OpenRetrofitAlignment(string retrofitAlignmentFilePath);
        void GotoRetrofitFolder(string[] retrofitFilePaths);
    }
}
