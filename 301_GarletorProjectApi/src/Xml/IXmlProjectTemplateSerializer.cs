using System.IO;

namespace Garletor.ProjectApi.Xml
{
    /// <summary>
    /// Reads and writes the XML of a project template file.
    /// </summary>
    public interface IXmlProjectTemplateSerializer
    {
        /// <summary>
        /// Serializes the object to the supplied stream.
        /// </summary>
        void Serialize(Stream stream, object o);

        /// <summary>
        /// Serializes the object to the supplied writer.
        /// </summary>
        void Serialize(StringWriter stringWriter, object o);

        /// <summary>
        /// Deserializes the object held in the supplied stream.
        /// </summary>
        object Deserialize(Stream stream);
    }
}
