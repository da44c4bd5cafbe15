/*
 * Stores one version string per component id in memory, with save and load through a small XML
 * file. The file has a VersionManager root and one Component element with Id and Version
 * attributes per entry.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    using System.Collections.Generic;
    using System.Xml;

    internal class VersionManager : IVersionManager
    {
        private Dictionary<string, string> _versionInfo = new Dictionary<string, string>();

        public VersionManager()
        {           
        }

        /// <summary>
        /// Returns null for an unknown component id.
        /// </summary>
        public string GetVersion(string componentId)
        {
            string version;
            _versionInfo.TryGetValue(componentId, out version);
            return version;
        }

        public void SetVersion(string componentId, string version)
        {
            if (_versionInfo.ContainsKey(componentId))
            {
                _versionInfo.Remove(componentId);
            }

            _versionInfo[componentId] = version;
        }

        /// <summary>
        /// Clears all current entries before reading, so the file fully replaces the in-memory
        /// state. Every element named Component is read, at any depth, and a repeated Id keeps the
        /// last Version read.
        /// </summary>
        public void Load(string filePath)
        {
            _versionInfo.Clear();
            using (XmlReader reader = XmlReader.Create(filePath))
            {
                while (reader.Read())
                {
                    if (reader.Name == "Component")
                    {
                        string id = reader.GetAttribute("Id");
                        string version = reader.GetAttribute("Version");
                        _versionInfo[id] = version;
                    }
                }
            }
        }

        public void Save(string filePath)
        {
            // Entries are written in the dictionary's enumeration order, one empty Component
            // element each.
            using (XmlWriter writer = XmlWriter.Create(filePath))
            {
                writer.WriteStartDocument();

                writer.WriteStartElement("VersionManager");

                foreach (KeyValuePair<string, string> componentInfo in _versionInfo)
                {
                    writer.WriteStartElement("Component");
                    writer.WriteAttributeString("Id", componentInfo.Key);
                    writer.WriteAttributeString("Version", componentInfo.Value);
                    writer.WriteEndElement();
                }
                
                writer.WriteEndElement();

                writer.WriteEndDocument();
            }
        }
    }
}
