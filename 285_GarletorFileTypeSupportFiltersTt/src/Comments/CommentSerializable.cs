using System;
using System.IO;
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    /// <summary>
    /// Base of the types kept in a TTX comments file: each keeps one serializer for its own root
    /// element and loads or saves itself through it.
    /// </summary>
    public abstract class CommentSerializable
    {
        protected static XmlSerializer CreateXmlSerializer(string rootElementName, Type type)
        {
            return new XmlSerializer(type, new XmlRootAttribute(rootElementName));
        }

        protected static object LoadFromFile(string filename, XmlSerializer serializer)
        {
            using (var stream = File.OpenRead(filename))
            {
                return serializer.Deserialize(stream);
            }
        }

        protected void SerializeToFile(string filename, XmlSerializer serializer)
        {
            using (var stream = File.Create(filename))
            {
                serializer.Serialize(stream, this);
            }
        }
    }
}
