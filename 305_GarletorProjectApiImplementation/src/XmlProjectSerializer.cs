/*
 * Adapts ProjectSerializer to IXmlProjectSerializer, passing Stream and StringWriter output and
 * Stream input to a single instance made in the constructor.
 */
using System;
using System.IO;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization;
using Garletor.ProjectApi.Xml;

namespace Garletor.ProjectApi.Implementation.XmlSerialization
{
    public class XmlProjectSerializer: IXmlProjectSerializer
    {
        private readonly ProjectSerializer _serializer;

        public XmlProjectSerializer()
        {
            _serializer = new ProjectSerializer();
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
            // The value is returned as Object again, so the cast only rejects a deserialized
            // result that is not an Xml.Project by throwing InvalidCastException.
            return (Xml.Project)_serializer.Deserialize(stream);
        }
    }
}
