using System.IO;

namespace Garletor.ProjectApi.Xml
{
    /// <summary>
    /// Reads and writes the XML of the list of projects, templates, users and customers a projects provider keeps.
    /// </summary>
    public interface IXmlProjectServerSerializer
    {
        /// <summary>
        /// Serializes the object to the supplied stream.
        /// </summary>
        void Serialize(Stream stream, object o);

        /// <summary>
        /// Deserializes the object held in the supplied stream.
        /// </summary>
        object Deserialize(Stream stream);
    }
}
