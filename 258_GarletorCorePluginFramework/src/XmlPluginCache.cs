/*
 * Keeps an enabled flag per plug-in id in an XML file. The file is read lazily through
 * EnabledStates on first use and then held in memory, so later edits to the file from elsewhere
 * are not picked up. SetPluginEnabled writes the whole map back each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A plug-in cache kept in an XML file:
    /// &lt;pluginCache&gt;&lt;plugin id="..." enabled="false"/&gt;&lt;/pluginCache&gt;.
    /// A missing or unreadable file counts as empty; the file is written on each change.
    /// </summary>
    public class XmlPluginCache : IPluginCache
    {
        private readonly string _filePath;
        private Dictionary<string, bool> _enabledStates;

        public XmlPluginCache(string filePath)
        {
            _filePath = filePath;
        }

        public bool IsPluginEnabled(PluginId pluginId)
        {
            bool enabled;
            // A plug-in with no entry counts as enabled; only an explicit false disables it.
            return !EnabledStates.TryGetValue(pluginId.Id, out enabled) || enabled;
        }

        public void SetPluginEnabled(PluginId pluginId, bool enabled)
        {
            EnabledStates[pluginId.Id] = enabled;
            Save();
        }

        private Dictionary<string, bool> EnabledStates
        {
            get
            {
                if (_enabledStates == null)
                {
                    _enabledStates = Load();
                }
                return _enabledStates;
            }
        }

        private Dictionary<string, bool> Load()
        {
            var states = new Dictionary<string, bool>(StringComparer.Ordinal);
            if (!File.Exists(_filePath))
            {
                return states;
            }

            try
            {
                foreach (XElement pluginElement in XDocument.Load(_filePath).Root.Elements("plugin"))
                {
                    // A missing id or enabled attribute makes the cast or the dictionary store
                    // throw ArgumentNullException, and text that is not a boolean throws
                    // FormatException; both land in the catch below. A repeated id keeps the last
                    // value read.
                    states[(string)pluginElement.Attribute("id")] = (bool)pluginElement.Attribute("enabled");
                }
            }
            catch (Exception ex) when (ex is XmlException || ex is FormatException || ex is ArgumentNullException || ex is IOException)
            {
                // Entries read before the failure are dropped, so one bad element makes the whole
                // file count as empty.
                states.Clear();
            }
            return states;
        }

        private void Save()
        {
            // GetFullPath comes first so that a bare file name still yields a folder;
            // CreateDirectory does nothing when the folder already exists.
            string folder = Path.GetDirectoryName(Path.GetFullPath(_filePath));
            Directory.CreateDirectory(folder);
            new XDocument(new XElement("pluginCache",
                    _enabledStates.Select(state => new XElement("plugin",
                        new XAttribute("id", state.Key),
                        new XAttribute("enabled", state.Value)))))
                .Save(_filePath);
        }
    }
}
