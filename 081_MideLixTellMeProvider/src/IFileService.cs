/*
 * File-system operations that the JSON reader and writer call to build paths, test for files and
 * directories, and open files for reading or writing.
 */
namespace MideLix.TellMeProvider
{
    public interface IFileService
    {
        bool Exists(string path);

        bool DirectoryExists(string path);

        string GetDirectoryName(string path);

        void CreateDirectory(string path);

        System.IO.TextReader OpenText(string path);

        System.IO.TextWriter CreateText(string path);

        string GetExecutingAssemblyLocation();

        string PathCombine(string path1, string path2);
    }
}
