using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectTemplateSerialization
{
    /// <summary>
    /// Reads and writes the project template file (.sdltpl): the XML form of
    /// <see cref="Garletor.ProjectApi.Implementation.Xml.ProjectTemplate"/>, as its attributes describe it.
    /// </summary>
    public sealed class ProjectTemplateSerializer : XmlSerializer
    {
        public ProjectTemplateSerializer()
            : base(typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplate))
        {
        }

        /// <summary>
        /// True when the reader is at a ProjectTemplate element.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            return xmlReader.IsStartElement("ProjectTemplate", "");
        }
    }
}
