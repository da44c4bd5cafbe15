using System;
using System.IO;
using System.Reflection;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Small helpers shared by the implementation classes.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the value is null.
        /// </summary>
        public static void CheckArgumentNotNull(string argumentName, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Copies a file, creating the target folder and replacing a file already there.
        /// </summary>
        public static void CopyFile(string sourceFilePath, string targetFilePath)
        {
            string targetFolder = Path.GetDirectoryName(targetFilePath);
            if (!string.IsNullOrEmpty(targetFolder))
            {
                Directory.CreateDirectory(targetFolder);
            }
            File.Copy(sourceFilePath, targetFilePath, true);
        }

        /// <summary>
        /// The message of an XML serialization error, with the message of its cause when it has
        /// one (the serializer wraps the real error in an <see cref="InvalidOperationException"/>).
        /// </summary>
        public static string GetXmlSerializationExceptionMessage(Exception exception)
        {
            if (exception is InvalidOperationException && exception.InnerException != null)
            {
                return exception.Message + " " + exception.InnerException.Message;
            }
            return exception.Message;
        }

        /// <summary>
        /// A new, empty file in the temporary folder with the given extension.
        /// </summary>
        public static string GetTempFile(string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + extension);
            File.WriteAllBytes(path, new byte[0]);
            return path;
        }

        /// <summary>
        /// True when the folder does not exist or holds no file and no folder.
        /// </summary>
        public static bool IsEmptyOrNonExistingDirectory(string path)
        {
            return !Directory.Exists(path) || Directory.GetFileSystemEntries(path).Length == 0;
        }

        /// <summary>
        /// Writes a resource embedded in this assembly to a file.
        /// </summary>
        public static void ExtractEmbeddedResource(string resourceName, string filePath)
        {
            using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (resource == null)
                {
                    throw new ProjectApiException("The resource " + resourceName + " is not in the project API.");
                }
                string folder = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                using (FileStream file = File.Create(filePath))
                {
                    resource.CopyTo(file);
                }
            }
        }
    }
}
