/*
 * Reads the preview's JavaScript and CSS from resources embedded in the executing assembly and
 * returns each file's full text.
 */
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Resources
{
    public static class PreviewResourcesProvider
    {
        /// <summary>
        /// A resource name is this namespace followed by the file name, so moving or renaming an
        /// embedded file means changing these constants.
        /// </summary>
        private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Resources";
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

        /// <summary>
        /// The resource is read again on every call, with nothing cached. A missing name raises
        /// ArgumentException, and disposing the reader also releases the stream.
        /// </summary>
        private static string ReadEmbeddedFileContent(string embeddedResName)
        {
            var assembly = Assembly.GetExecutingAssembly();

            var stream = assembly.GetManifestResourceStream(embeddedResName);

            if (stream == null)
            {
                throw new System.ArgumentException("Embedded resource not found.", nameof(embeddedResName));
            }

            using var reader = new StreamReader(stream);

            return reader.ReadToEnd();
        }
    }
}
