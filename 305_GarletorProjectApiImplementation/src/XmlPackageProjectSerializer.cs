/*
 * Adapts PackageProjectSerializer to IXmlPackageProjectSerializer: one instance, created in the
 * constructor, serves every Serialize and Deserialize call.
 */
using System;
using System.IO;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization;
using Garletor.ProjectApi.Xml;

namespace Garletor.ProjectApi.Implementation.XmlSerialization
{
    public class XmlPackageProjectSerializer: IXmlPackageProjectSerializer
    {
        private readonly PackageProjectSerializer _serializer;

        public XmlPackageProjectSerializer()
        {
            _serializer = new PackageProjectSerializer();
        }

        public void Serialize(Stream stream, Object o)
        {
            _serializer.Serialize(stream, o);
        }

        public void Serialize(StringWriter sw, Object o)
        {
            _serializer.Serialize(sw, o);
        }

        public Object Deserialize(Stream stream)
        {
            // The cast is only a type check, since the value goes back out as Object; any other
            // result type throws InvalidCastException here.
            return (PackageProject)_serializer.Deserialize(stream);
        }
    }
}
