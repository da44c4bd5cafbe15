/*
 * Reads the script.js and styles.css files embedded in this assembly under a fixed namespace
 * prefix and returns their text for the preview header. Every call opens and reads the resource
 * again, with no caching.
 */
using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html.Resources
{
    public static class PptxPreviewResourcesProvider
    {
        private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html.Resources";
        private const string ScriptFileResourceName = ResourceNamespace + ".script.js";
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
            string content;
            
            // The name must match the full manifest resource name; a mismatch yields a null
            // stream, which is turned into an ArgumentException.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName))
            {
                if (stream == null)
                {
                    throw new ArgumentException("Embedded resource not found.", nameof(embeddedResName));
                }

                // StreamReader decodes as UTF-8 by default and honors a byte order mark if
                // present.
                using (var streamReader = new StreamReader(stream))
                {
                    content = streamReader.ReadToEnd();
                }
            }

            return content;
        }
    }
}
