/*
 * Reads an embedded text resource by its manifest name, the fixed namespace prefix plus the given
 * relative path, and throws when no such resource exists.
 */
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud
{
    internal static class EmbeddedResourceProvider
    {
        public static string ReadContent(string relativePath)
        {
            // Manifest names use dots, so "Preview.a.css" becomes
            // "Garletor.FileTypeSupport.Filters.Xml.Preview.a.css".
            string path = "Garletor.FileTypeSupport.Filters.Xml." + relativePath;
            var input = Assembly.GetExecutingAssembly().GetManifestResourceStream(path);
            if (input == null)
            {
                throw new System.ArgumentException("Embedded resource not found.", "relativePath");
            }
            // Disposing the reader also closes the resource stream.
            using (var stream = new StreamReader(input))
            {
                return stream.ReadToEnd();
            }
        }
    }
}
