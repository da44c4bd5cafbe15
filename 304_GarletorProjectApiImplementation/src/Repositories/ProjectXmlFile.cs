using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Migration;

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

        /// <summary>
        /// A file of an older version is brought up to the current one as it is read (see
        /// <see cref="ProjectFileMigrator"/>); it is written in the current version when next saved.
        /// </summary>
        internal static T Load<T>(string filePath, XmlSerializer serializer)
        {
            try
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    XDocument document = ProjectFileMigrator.Migrate(stream, filePath);
                    return (T)(document == null ? serializer.Deserialize(stream) : serializer.Deserialize(document.CreateReader()));
                }
            }
            catch (Exception exception) when (exception is InvalidOperationException || exception is XmlException)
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
