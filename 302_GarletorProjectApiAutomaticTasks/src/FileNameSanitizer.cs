using System.IO;
using System.Text.RegularExpressions;

namespace Garletor.ProjectApi.AutomaticTasks
{
    public static class FileNameSanitizer
    {

        public static string SanitizeFileNameFromFilePath(string originalFilePath)
        {
            // we need to strip the frist 32chars and underscore from the start of ther file name if it is there.
            Regex re = new Regex(@"^[0-9a-f]{32}_");
            // Only the file name is kept; any directory part of the path is dropped.
            string filename = Path.GetFileName(originalFilePath);
            // Strips a leading run of exactly 32 lowercase hex digits plus an underscore, so
            // "0123456789abcdef0123456789abcdef_a.docx" becomes "a.docx"; uppercase hex or other
            // lengths are left as they are.
            if (re.IsMatch(filename))
            {
                filename = re.Replace(filename, "");
            }

            return filename;
        }
    }
}
