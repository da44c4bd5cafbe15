using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization
{
    /// <summary>
    /// Reads and writes the project file of a package: the XML form of
    /// <see cref="Garletor.ProjectApi.Implementation.Xml.PackageProject"/>, as its attributes describe it.
    /// </summary>
    public sealed class PackageProjectSerializer : XmlSerializer
    {
        public PackageProjectSerializer()
            : base(typeof(Garletor.ProjectApi.Implementation.Xml.PackageProject))
        {
        }

        /// <summary>
        /// True when the reader is at a PackageProject element.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            return xmlReader.IsStartElement("PackageProject", "");
        }
    }
}
