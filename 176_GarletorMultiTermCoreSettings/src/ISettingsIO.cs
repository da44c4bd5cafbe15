/*
 * Declares a contract for a settings store that reads and writes bool, int and string values
 * addressed by a key name and a value name, with reads taking a default. It also covers switching
 * between current-user and all-users scope, reading and writing raw XML fragments by XPath, and
 * reporting each scope's settings location.
 */
using System.Xml;

namespace Garletor.MultiTerm.Core.Settings
{
    public interface ISettingsIO
    {
        bool SetScope(SettingScope scope);

        bool SetScope(int scope);

        bool GetSetting(string keyName, string valueName, bool defaultValue);

        int GetSetting(string keyName, string valueName, int defaultValue);

        string GetSetting(string keyName, string valueName, string defaultValue);

        void PutSetting(string keyName, string valueName, bool setting);

        void PutSetting(string keyName, string valueName, int setting);

        void PutSetting(string keyName, string valueName, string setting);

        string GetXmlChunkAsString(string xpath);

        XmlNode GetXmlChunk(string xpath);

        void SetXmlChunk(string xml);

        void SetXmlChunk(string xml, bool deleteExisting);

        string BuildXPath(string keyName, string valueName);

        string GetLocalUserSettingsPath();

        string GetAllUsersSettingsPath();
    }

    public enum SettingScope
    {
        CurrentUser,
        AllUsers,
    }
}
