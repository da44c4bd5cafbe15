using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Garletor.ProjectApi.Implementation.Interfaces;

namespace Garletor.ProjectApi.Implementation.Repositories
{
    /// <summary>
    /// Reads and writes project, template and project list files through the attributes of
    /// their XML model.
    /// </summary>
    public class ProjectXmlFile : IProjectRepositorySerializer
    {
        private static readonly XmlSerializer ProjectSerializer = new XmlSerializer(typeof(Xml.Project));

        public Xml.Project Deserialize(Stream stream)
        {
            return (Xml.Project)ProjectSerializer.Deserialize(stream);
        }

        public void Serialize(Stream stream, Xml.Project project)
        {
            Write(stream, ProjectSerializer, project);
        }

        internal static T Load<T>(string filePath, XmlSerializer serializer)
        {
            try
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    return (T)serializer.Deserialize(stream);
                }
            }
            catch (InvalidOperationException exception)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.XmlFile_ErrorLoading, filePath, Util.GetXmlSerializationExceptionMessage(exception)), exception);
            }
        }

        /// <summary>
        /// Writes the object to a temporary file beside the target and then puts it in place, so
        /// a failed write leaves the file as it was.
        /// </summary>
        internal static void Save(string filePath, XmlSerializer serializer, object o)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(folder);
            string tempPath = filePath + ".tmp";
            try
            {
                using (FileStream stream = File.Create(tempPath))
                {
                    Write(stream, serializer, o);
                }
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                File.Move(tempPath, filePath);
            }
            catch (InvalidOperationException exception)
            {
                File.Delete(tempPath);
                throw new ProjectApiException(string.Format(ErrorMessages.XmlFile_ErrorSaving, filePath, Util.GetXmlSerializationExceptionMessage(exception)), exception);
            }
        }

        private static void Write(Stream stream, XmlSerializer serializer, object o)
        {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                serializer.Serialize(writer, o);
            }
        }
    }
}
