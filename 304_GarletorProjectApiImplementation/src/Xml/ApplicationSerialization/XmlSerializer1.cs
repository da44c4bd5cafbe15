/*
 * Base serializer that creates a new Application reader or writer on each call;
 * ApplicationSerializer relies on these exact types in its casts.
 */
using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.Xml.ApplicationSerialization
{
    public abstract class XmlSerializer1 : XmlSerializer
    {
        protected override XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderApplication();
        }

        protected override XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterApplication();
        }
    }
}
