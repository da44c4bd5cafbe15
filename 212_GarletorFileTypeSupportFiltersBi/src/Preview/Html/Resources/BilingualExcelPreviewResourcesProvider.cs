/*
 * Reads the preview's embedded script and stylesheet, stored as scripts.js and styles.css under
 * the resource namespace, and returns each whole file as a string.
 */
using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html.Resources
{
    public static class BilingualExcelPreviewResourcesProvider
    {
        private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html.Resources";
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
            // Looks only in the executing assembly. A missing name throws an ArgumentException
            // naming the parameter instead of returning null.
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName);
            if (stream == null)
            {
                throw new ArgumentException("Embedded resource not found.", "embeddedResName");
            }

            string content;

            // Disposing the reader also closes the resource stream.
            using (var streamReader = new StreamReader(stream))
            {
                content = streamReader.ReadToEnd();
            }

            return content;
        }
    }
}
