/*
 * Appends a default extension to a file name unless the name already ends with that extension or
 * with one taken from a filter such as "*.txt;*.doc". The dot at the join is added or dropped so
 * it is not doubled.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    public static class FileUtil
    {
        public static string GetFileNameWithExtension(string fileName, string defaultFileExtension,
                                                      string fileFilterExpression)
        {
            // fileName must not be empty, since its last character is read before anything else.
            var endsWithDot = fileName[fileName.Length - 1] == '.';
            // The extension must follow a dot, so with "doc" "a.doc" comes back unchanged and
            // "reportdoc" gets its extension.
            if (MatchesFilter(fileName, defaultFileExtension, fileFilterExpression))
                return fileName;

            if (!string.IsNullOrEmpty(defaultFileExtension))
            {
                var extensionContainsDot = defaultFileExtension[0] == '.';
                // E.g. "report." with ".doc" becomes "report.doc", and "report" with "doc" also
                // becomes "report.doc".
                if (endsWithDot)
                {
                    if (!extensionContainsDot)
                        return fileName + defaultFileExtension;
                    return (fileName + defaultFileExtension.Substring(1));
                }
                if (!extensionContainsDot)
                    return (fileName + "." + defaultFileExtension);
                return (fileName + defaultFileExtension);
            }

            // With no default extension, an unmatched name comes back unchanged.
            return fileName;
        }

        private static bool MatchesFilter(string fileName, string defaultFileExtension, string fileFilterExpression)
        {
            var fileNameLower = fileName.ToLowerInvariant();
            // Leading dots are trimmed before one is added back, so ".doc" and "doc" test the same
            // suffix.
            return System.Array.Exists(GetFilterExtensions(defaultFileExtension, fileFilterExpression),
                                       s => fileNameLower.EndsWith("." + s.TrimStart('.'), System.StringComparison.OrdinalIgnoreCase));
        }

        private static string[] GetFilterExtensions(string defaultFileExtension, string fileFilterExpression)
        {
            var extensions = new System.Collections.Generic.List<string>();
            if (defaultFileExtension != null)
                extensions.Add(defaultFileExtension);
            if (fileFilterExpression != null)
            {
                var filters = fileFilterExpression.Split(';');
                foreach (var f in filters)
                {
                    // Takes everything after the first dot of each filter, so "*.txt" gives "txt";
                    // filters without a dot add nothing.
                    var index = f.IndexOf('.');
                    if (index >= 0)
                        extensions.Add(f.Substring(index + 1, f.Length - (index + 1)));
                }
            }
            return extensions.ToArray();
        }
    }
}
