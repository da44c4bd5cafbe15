using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectServerSerialization
{
    /// <summary>
    /// Reads and writes the list of projects and templates (projects.xml): the XML form of
    /// <see cref="Garletor.ProjectApi.Implementation.Xml.ProjectServer"/>, as its attributes describe it.
    /// </summary>
    public sealed class ProjectServerSerializer : XmlSerializer
    {
        public ProjectServerSerializer()
            : base(typeof(Garletor.ProjectApi.Implementation.Xml.ProjectServer))
        {
        }

        /// <summary>
        /// True when the reader is at a ProjectServer element.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            return xmlReader.IsStartElement("ProjectServer", "");
        }
    }
}
