/*
 * Uses the same embedded-resource lookup as the presentation provider, but for the Word preview's
 * script.js and styles.css under the Word resources namespace.
 */
using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Word.Resources
{
    public static class WordPreviewResourcesProvider
    {
        /// <summary>
        /// Names differ from the presentation provider only by this namespace, so each format reads
        /// its own script and CSS.
        /// </summary>
        private const string ResourceNamespace =
            "Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Word.Resources";

        private const string ScriptFileResourceName =
            ResourceNamespace + "." + "script.js";

        private const string StyleFileResourceName =
            ResourceNamespace + "." + "styles.css";

        public static string GetScript() => ReadEmbeddedFileContent(ScriptFileResourceName);
        public static string GetCss() => ReadEmbeddedFileContent(StyleFileResourceName);

        private static string ReadEmbeddedFileContent(string embeddedResName)
        {
            string contents;

            var executingAssembly = Assembly.GetExecutingAssembly();
            var stream = executingAssembly.GetManifestResourceStream(embeddedResName);
            // Throws ArgumentException when the assembly holds no resource under the built name.
            if (stream == null)
            {
                throw new ArgumentException("Embedded resource not found.", nameof(embeddedResName));
            }

            // StreamReader detects a byte-order mark and otherwise reads UTF-8; disposing it
            // closes the stream.
            using (var streamReader = new StreamReader(stream))
            {
                contents = streamReader.ReadToEnd();
            }

            return contents;
        }
    }
}
