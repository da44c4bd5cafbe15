/*
 * Returns the text of the preview script and stylesheet embedded in this assembly, so the
 * converter can inline them into the single preview HTML file. Both getters read through one
 * private helper that opens the resource by its manifest name.
 */
using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Resources
{
    /// <summary>
    /// This class works as an api for retrieving xlsx preview resources
    /// </summary>
    public static class XlsxPreviewResourcesProvider
    {
        /// <summary>
        /// Manifest resource names are the namespace prefix plus the file name, so moving or
        /// renaming the embedded files breaks these lookups.
        /// </summary>
        private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Resources";

        private const string ScriptFileResourceName = ResourceNamespace + ".scripts.js";
        private const string StyleFileResourceName = ResourceNamespace + ".styles.css";

        public static string GetScript()
        {
            return ReadEmbeddedFileContent(ScriptFileResourceName);
        }

        public static string GetCss()
        {
            return ReadEmbeddedFileContent(StyleFileResourceName);
        }

        private static string ReadEmbeddedFileContent(string embeddedResName)
        {
            // GetManifestResourceStream returns null when no resource has this name, so the check
            // turns a missing resource into an ArgumentException.
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName);
            if (stream == null)
                throw new ArgumentException("Embedded resource not found.", "embeddedResName");

            string content;
            // Disposing the reader also closes the resource stream it wraps.
            using (var reader = new StreamReader(stream))
            {
                content = reader.ReadToEnd();
            }

            return content;
        }
    }
}
