/*
 * Copies the file at inputFilePath to the same path with ".out.html" appended ("a.txt" gives
 * "a.txt.out.html"), overwriting any earlier copy, and returns the new path.
 */
using System.IO;


namespace Garletor.FileTypeSupport.Native.RegEx.Preview
{
    public static class PreviewHelper
    {
        public static string ConvertTxtFileExtensionToHtml(string inputFilePath)
        {
            var outputFilePath = inputFilePath + ".out.html";
            var fileContent = File.ReadAllText(inputFilePath);
            File.WriteAllText(outputFilePath, fileContent);
            return outputFilePath;
        }
    }
}
