/*
 * Converts a list of file type manager configuration items to and from XML with
 * DataContractSerializer, using the collection contract's namespace and element names; the two
 * static methods are inverses of each other.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Garletor.ProjectApi
{
    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "FileTypeManagerConfigurationList", ItemName = "FileTypeManagerConfigurationItem")]
    public sealed class FileTypeManagerConfigurationList : List<FileTypeManagerConfigurationItem>
    {
        public static FileTypeManagerConfigurationList GetFileTypeManagerConfigurationList(string fileTypeManagerConfigurationListXml)
        {
            var serializer = new DataContractSerializer(typeof(FileTypeManagerConfigurationList));
            using (var sr = new StringReader(fileTypeManagerConfigurationListXml))
            using (var reader = XmlReader.Create(sr))
            {
                // Throws if the XML is malformed or its root element does not match the collection
                // contract.
                return (FileTypeManagerConfigurationList)serializer.ReadObject(reader);
            }
        }

        public static string GetFileTypeManagerConfigurationListXml(FileTypeManagerConfigurationList fileTypeManagerConfigurationList)
        {
            var serializer = new DataContractSerializer(typeof(FileTypeManagerConfigurationList));
            using (var sw = new StringWriter())
            using (var writer = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true }))
            {
                serializer.WriteObject(writer, fileTypeManagerConfigurationList);
                // Flush before reading the StringWriter so the buffered, indented XML is complete
                // in the returned string.
                writer.Flush();
                return sw.ToString();
            }
        }
    }
}
