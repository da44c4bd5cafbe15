using System;
using System.IO;
using System.Xml;

namespace Garletor.MultiTerm.Core.Settings
{
    /// <summary>
    /// Reads and writes MultiTerm settings in an XML file, one for the current user and one for all users. A setting
    /// "Key\Sub" / "Value" is the element /Settings/Key/Sub/Value; every write saves the file at once.
    /// </summary>
    public class SettingsIO : ISettingsIO
    {
        private const string RootName = "Settings";
        private const string FileName = "Settings.xml";

        private SettingScope _scope;
        private XmlDocument _document;

        public SettingsIO(SettingScope scope)
        {
            SetScope(scope);
        }

        /// <summary>
        /// The all-users settings file.
        /// </summary>
        public static string AllUsersSettingsDefaultLocation =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Drarovex", "MultiTerm", FileName);

        private string FilePath => _scope == SettingScope.AllUsers ? GetAllUsersSettingsPath() : GetLocalUserSettingsPath();

        public bool SetScope(SettingScope scope)
        {
            _scope = scope;
            _document = Load(FilePath);
            return true;
        }

        /// <summary>
        /// False for a number that names no scope.
        /// </summary>
        public bool SetScope(int scope)
        {
            return Enum.IsDefined(typeof(SettingScope), scope) && SetScope((SettingScope)scope);
        }

        public bool GetSetting(string keyName, string valueName, bool defaultValue)
        {
            return bool.TryParse(GetSetting(keyName, valueName, null), out var value) ? value : defaultValue;
        }

        public int GetSetting(string keyName, string valueName, int defaultValue)
        {
            return int.TryParse(GetSetting(keyName, valueName, null), out var value) ? value : defaultValue;
        }

        /// <summary>
        /// The stored text, or the default when the setting is missing.
        /// </summary>
        public string GetSetting(string keyName, string valueName, string defaultValue)
        {
            var node = _document.SelectSingleNode(BuildXPath(keyName, valueName));
            return node == null ? defaultValue : node.InnerText;
        }

        public void PutSetting(string keyName, string valueName, bool setting)
        {
            PutSetting(keyName, valueName, setting.ToString());
        }

        public void PutSetting(string keyName, string valueName, int setting)
        {
            PutSetting(keyName, valueName, setting.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void PutSetting(string keyName, string valueName, string setting)
        {
            XmlNode node = _document.DocumentElement;
            foreach (var name in (keyName + "\\" + valueName).Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node = node.SelectSingleNode(name) ?? node.AppendChild(_document.CreateElement(name));
            }
            node.InnerText = setting ?? string.Empty;
            Save();
        }

        public string GetXmlChunkAsString(string xpath)
        {
            return GetXmlChunk(xpath)?.OuterXml;
        }

        public XmlNode GetXmlChunk(string xpath)
        {
            return _document.SelectSingleNode(xpath);
        }

        /// <summary>
        /// Adds the chunk under the settings root, replacing the elements of the same name.
        /// </summary>
        public void SetXmlChunk(string xml)
        {
            SetXmlChunk(xml, true);
        }

        /// <summary>
        /// Adds the chunk under the settings root; with deleteExisting, the elements of the same name go first.
        /// </summary>
        public void SetXmlChunk(string xml, bool deleteExisting)
        {
            var chunk = new XmlDocument();
            chunk.LoadXml(xml);
            var root = _document.DocumentElement;
            if (deleteExisting)
            {
                foreach (XmlNode existing in root.SelectNodes(chunk.DocumentElement.Name))
                {
                    root.RemoveChild(existing);
                }
            }
            root.AppendChild(_document.ImportNode(chunk.DocumentElement, true));
            Save();
        }

        public string BuildXPath(string keyName, string valueName)
        {
            return "/" + RootName + "/" + keyName.Replace('\\', '/').Trim('/') + "/" + valueName;
        }

        public string GetLocalUserSettingsPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Drarovex", "MultiTerm", FileName);
        }

        public string GetAllUsersSettingsPath()
        {
            return AllUsersSettingsDefaultLocation;
        }

        private static XmlDocument Load(string path)
        {
            var document = new XmlDocument();
            if (File.Exists(path))
            {
                document.Load(path);
            }
            else
            {
                document.AppendChild(document.CreateElement(RootName));
            }
            return document;
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            _document.Save(FilePath);
        }
    }
}
