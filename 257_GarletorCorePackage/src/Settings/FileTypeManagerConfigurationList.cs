/*
 * Converts a list of file type configuration items to and from XML text using a
 * DataContractSerializer, with the collection contract's namespace and item element name. The two
 * static methods are inverses, so text written by one can be read back by the other.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Garletor.Core.Package.Settings
{
    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "FileTypeManagerConfigurationList",
        ItemName = "FileTypeManagerConfigurationItem")]
    public sealed class FileTypeManagerConfigurationList : List<FileTypeManagerConfigurationItem>
    {
        /// <summary>
        /// Throws on XML that doesn't match the contract. The cast holds because the serializer is
        /// built for this exact type.
        /// </summary>
        public static FileTypeManagerConfigurationList GetFileTypeManagerConfigurationList(
            string fileTypeManagerConfigurationListXml)
        {
            var dataContractSerializer = new DataContractSerializer(typeof(FileTypeManagerConfigurationList));
            using (var stringReader = new StringReader(fileTypeManagerConfigurationListXml))
            using (var xmlReader = XmlReader.Create(stringReader))
            {
                return (FileTypeManagerConfigurationList) dataContractSerializer.ReadObject(xmlReader);
            }
        }

        public static string GetFileTypeManagerConfigurationListXml(
            FileTypeManagerConfigurationList fileTypeManagerConfigurationList)
        {
            var dataContractSerializer = new DataContractSerializer(typeof(FileTypeManagerConfigurationList));
            using (var stringWriter = new StringWriter())
            {
                var xmlWriterSettings = new XmlWriterSettings
                {
                    Indent = true
                };

                using (var xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    dataContractSerializer.WriteObject(xmlWriter, fileTypeManagerConfigurationList);
                    // The flush must come before reading the StringWriter, because the XmlWriter
                    // buffers its output and the string would otherwise be incomplete.
                    xmlWriter.Flush();
                    return stringWriter.ToString();
                }
            }
        }
    }
}
