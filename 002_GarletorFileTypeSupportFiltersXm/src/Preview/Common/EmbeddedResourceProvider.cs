/*
 * Reads resources embedded in the executing assembly by prefixing the given path with a fixed
 * namespace root, and throws ArgumentException when no such resource exists. GetStream hands the
 * stream to the caller, while ReadContent reads it to the end and disposes it.
 */
using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.Common
{
    internal static class EmbeddedResourceProvider
    {
        public static string ReadContent(string relativePath)
        {
            using (var reader = new StreamReader(GetStream(relativePath)))
            {
                return reader.ReadToEnd();
            }
        }

        public static Stream GetStream(string relativePath)
        {
            var fullPath = $@"Garletor.FileTypeSupport.Filters.Xml.{relativePath}";

            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fullPath);
            if (stream == null)
            {
                throw new ArgumentException(@"Embedded resource not found.", nameof(relativePath));
            }

            return stream;
        }
    }
}
