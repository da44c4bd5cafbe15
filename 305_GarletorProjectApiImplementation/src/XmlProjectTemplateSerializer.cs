/*
 * Adapts ProjectTemplateSerializer to IXmlProjectTemplateSerializer; the one instance built in the
 * constructor handles writing to a Stream or StringWriter and reading from a Stream.
 */
using System;
using System.IO;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.Implementation.XmlSerialization.ProjectTemplateSerialization;
using Garletor.ProjectApi.Xml;

namespace Garletor.ProjectApi.Implementation.XmlSerialization
{
    public class XmlProjectTemplateSerializer: IXmlProjectTemplateSerializer
    {
        private readonly ProjectTemplateSerializer _serializer;

        public XmlProjectTemplateSerializer()
        {
            _serializer = new ProjectTemplateSerializer();
        }

        public void Serialize(Stream stream, Object o)
        {
            _serializer.Serialize(stream, o);
        }

	    public void Serialize(StringWriter stringWriter, Object o)
	    {
		    _serializer.Serialize(stringWriter, o);
	    }

	    public Object Deserialize(Stream stream)
        {
            // Throws InvalidCastException when the deserialized root is not an
            // Xml.ProjectTemplate; otherwise the same value leaves as Object.
            return (Xml.ProjectTemplate)_serializer.Deserialize(stream);
        }
    }
}
