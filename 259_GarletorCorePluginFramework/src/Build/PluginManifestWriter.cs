/*
 * Writes the XML manifest for a reflected plug-in from the PluginAssemblyInfo produced by Reflect.
 * The root plugin element carries the assembly's name as id, the plug-in name and the assembly
 * version. It holds one extension element per ExtensionInfo, whose attributes are serialized
 * through PluginSerializer.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

using Microsoft.Cci;

namespace Garletor.Core.PluginFramework.Build
{
    internal class PluginManifestWriter : MessagingObject
    {
        PluginAssemblyInfo _pluginAssemblyInfo;

        public PluginManifestWriter(PluginAssemblyInfo pluginAssemblyInfo)
        {
            _pluginAssemblyInfo = pluginAssemblyInfo;
        }

        /// <summary>
        /// File.Create replaces any existing file; output is UTF-16 and indented. The result is
        /// always true, and exceptions reach the caller.
        /// </summary>
        public bool WriteManifest(string manifestFilePath)
        {
            var settings = new XmlWriterSettings();
            settings.Encoding = Encoding.Unicode;
            settings.Indent = true;

            using (Stream stream = File.Create(manifestFilePath))
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("plugin");
                    xmlWriter.WriteAttributeString("id", _pluginAssemblyInfo.PluginAssembly.Name.Value);
                    xmlWriter.WriteAttributeString("name", _pluginAssemblyInfo.GetPluginName());
                    xmlWriter.WriteAttributeString("version", _pluginAssemblyInfo.PluginAssembly.Version.ToString());

                    foreach (ExtensionInfo extensionDefinition in _pluginAssemblyInfo.Extensions)
                    {
                        WriteExtension(extensionDefinition, xmlWriter);
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }
            }

            return true;
        }

        /// <summary>
        /// Writes extension[type] containing extensionAttribute[type] and an
        /// auxiliaryExtensionAttributes list of auxiliaryExtensionAttribute[type] elements; the
        /// list element is written even when there are none.
        /// </summary>
        private void WriteExtension(ExtensionInfo extensionInfo, XmlWriter w)
        {
            w.WriteStartElement("extension");

            w.WriteAttributeString("type", PluginSerializer.GetAssemblyQualifiedName(extensionInfo.ExtensionType));

            w.WriteStartElement("extensionAttribute");
            w.WriteAttributeString("type", PluginSerializer.GetAssemblyQualifiedName(extensionInfo.ExtensionAttribute.Type));
            PluginSerializer.SerializeAttribute(extensionInfo.ExtensionAttribute, w);
            w.WriteEndElement();

            w.WriteStartElement("auxiliaryExtensionAttributes");
            foreach (ICustomAttribute auxiliaryExtensionAttribute in extensionInfo.AuxiliaryExtensionAttributes)
            {
                w.WriteStartElement("auxiliaryExtensionAttribute");
                w.WriteAttributeString("type", PluginSerializer.GetAssemblyQualifiedName(auxiliaryExtensionAttribute.Type));
                PluginSerializer.SerializeAttribute(auxiliaryExtensionAttribute, w);
                w.WriteEndElement();
            }
            // Closes auxiliaryExtensionAttributes; the following call closes extension, so the two
            // end calls must stay in this order.
            w.WriteEndElement();

            w.WriteEndElement();
        }

    }
}
