/*
 * Serializes and deserializes the Application root element with an empty namespace. It casts the
 * reader and writer supplied by XmlSerializer1 to the Application-specific types and delegates to
 * their Application methods.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.Xml.ApplicationSerialization
{
    public sealed class ApplicationSerializer : XmlSerializer1
    {
        public override bool CanDeserialize(XmlReader xmlReader)
        {
            // IsStartElement moves to content first, so leading whitespace or declarations before
            // the element are skipped.
            return xmlReader.IsStartElement("Application", "");
        }

        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterApplication)writer).Write48_Application(objectToSerialize);
        }

        protected override object Deserialize(XmlSerializationReader reader)
        {
            return ((XmlSerializationReaderApplication)reader).Read48_Application();
        }
    }
}
