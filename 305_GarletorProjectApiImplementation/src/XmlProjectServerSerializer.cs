using System;
using System.IO;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.Implementation.XmlSerialization.ProjectServerSerialization;
using Garletor.ProjectApi.Xml;

namespace Garletor.ProjectApi.Implementation.XmlSerialization
{
    /// <summary>
    /// Wraps a ProjectServerSerializer behind IXmlProjectServerSerializer; unlike the other
    /// wrappers, it offers no StringWriter overload.
    /// </summary>
    public class XmlProjectServerSerializer: IXmlProjectServerSerializer
    {
        private readonly ProjectServerSerializer _serializer;

        public XmlProjectServerSerializer()
        {
            _serializer = new ProjectServerSerializer();
        }

        public void Serialize(Stream stream, Object o)
        {
            _serializer.Serialize(stream, o);
        }

        public Object Deserialize(Stream stream)
        {
            // The cast to ProjectServer throws if the stream held a different root type. (Xml. keeps the
            // name from meaning the Garletor.ProjectServer namespace of the referenced server client.)
            return (Xml.ProjectServer)_serializer.Deserialize(stream);
        }
    }
}
