using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization
{
    /// <summary>
    /// Reads and writes the project file (.sdlproj): the XML form of
    /// <see cref="Garletor.ProjectApi.Implementation.Xml.Project"/>, as its attributes describe it.
    /// </summary>
    public sealed class ProjectSerializer : XmlSerializer
    {
        public ProjectSerializer()
            : base(typeof(Garletor.ProjectApi.Implementation.Xml.Project))
        {
        }

        /// <summary>
        /// True when the reader is at a Project element.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            return xmlReader.IsStartElement("Project", "");
        }
    }
}
