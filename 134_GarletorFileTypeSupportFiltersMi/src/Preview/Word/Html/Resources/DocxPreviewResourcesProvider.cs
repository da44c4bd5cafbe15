/*
 * Loads JavaScript and CSS text embedded in this assembly as manifest resources, naming each by a
 * fixed namespace prefix plus its file name.
 */
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Resources
{
    public static class DocxPreviewResourcesProvider
    {
        private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Resources";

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
            string resultContent;

            // GetManifestResourceStream returns null for an unknown name, and that case becomes an
            // ArgumentException; for the script the name looked up is the namespace followed by
            // .script.js.
            var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName);
            if (resourceStream == null)
                throw new System.ArgumentException("Embedded resource not found.", nameof(embeddedResName));

            // Disposing the reader also closes the resource stream.
            using (var streamReader = new StreamReader(resourceStream))
            {
                resultContent = streamReader.ReadToEnd();
            }
            return resultContent;

        }
    }
}
