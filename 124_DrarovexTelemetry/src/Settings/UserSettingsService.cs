/*
 * Reads and writes single values inside the TelemetrySettings group of a user settings XML file,
 * matching text with regular expressions rather than using an XML parser. Each call rereads the
 * whole file, and a save rewrites the whole file with only the group's inner text replaced. Ids
 * and the group name match case-insensitively. When the group is absent, reads return the default
 * and saves do nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Versioning;
using Drarovex.Telemetry.Interfaces;

namespace Drarovex.Telemetry.Settings
{
    public class UserSettingsService
    {
        private readonly string _path;
        private const string TelemetrySettingsId = "TelemetrySettings";
        
        public UserSettingsService(string path)
        {
            _path = path;
        }

        public UserSettingsService()
        {
            // Without a path, the file is UserSettings.xml under the versioned user application
            // data folder.
            _path = Path.Combine(VersionedPaths.UserAppDataPath, "UserSettings.xml");
        }

        public void SaveSetting(string id, object value)
        {
            var settings = GetTelemetrySettings();
            if (settings == null)
            {
                return;
            }

            // Open and Close capture the tags with their surrounding whitespace, so the
            // replacement keeps them and swaps only the value. For id ClientUID and value xyz,
            // <Setting Id="ClientUID">abc</Setting> becomes <Setting Id="ClientUID">xyz</Setting>.
            var pattern = @"(?<Open>\<Setting Id=""" + id + @""">\s*)(?<Setting>.*?)(?<Close>\s*\<\/Setting\>)";
            var re = new Regex(pattern, RegexOptions.IgnoreCase);

            var match = re.Match(settings);
            if (match.Success)
            {
                // Replace rewrites every matching Setting with this id, not only the first.
                var tagValue = re.Replace(settings, m => string.Format("{0}{1}{2}", m.Groups["Open"].Value, value, m.Groups["Close"].Value));
                SaveTelemetrySettings(tagValue);
            }
            else
            {
                // A new setting is appended after the group's existing settings.
                var newValue = settings + @"<Setting Id=""" + id + @""">" + value + @"</Setting>";
                SaveTelemetrySettings(newValue);
            }
        }
        public object GetSetting(string id, object defaultValue)
        {
            var settings = GetTelemetrySettings();
            if (settings == null)
            {
                return defaultValue;
            }

            var pattern = @"\<Setting Id=""" + id + @""">\s*(?<Setting>.*?)\s*\<\/Setting\>";
            var re = new Regex(pattern, RegexOptions.IgnoreCase);

            var match = re.Match(settings);
            // The value comes back as a trimmed string, not as the type of defaultValue.
            return match.Success ? match.Groups["Setting"].Value : defaultValue;
        }

        private string GetTelemetrySettings()
        {
            var fileContent = GetUserSettingsContent();
            // Without Singleline, the lazy .*? cannot cross a line break. A match therefore needs
            // the group's settings to lie on one line between the leading and trailing whitespace.
            var pattern = @"\<SettingsGroup Id=""" + TelemetrySettingsId + @""">\s*(?<TelemetrySettings>.*?)\s*\<\/SettingsGroup\>";
            var re = new Regex(pattern, RegexOptions.IgnoreCase);

            var match = re.Match(fileContent);
            return match.Success ? match.Groups[TelemetrySettingsId].Value : null;
        }

        private void SaveTelemetrySettings(string value)
        {
            var fileContent = GetUserSettingsContent();
            var pattern = @"(?<Open>\<SettingsGroup Id=""" + TelemetrySettingsId + @""">\s*)(?<TelemetrySettings>.*?)(?<Close>\s*\<\/SettingsGroup\>)";
            var re = new Regex(pattern, RegexOptions.IgnoreCase);

            var match = re.Match(fileContent);
            if (match.Success)
            {
                var replacedTagContent = re.Replace(fileContent, m => string.Format("{0}{1}{2}", m.Groups["Open"].Value, value, m.Groups["Close"].Value));

                using (var writer = new StreamWriter(_path, false, Encoding.UTF8))
                {
                    writer.Write(replacedTagContent);
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        private string GetUserSettingsContent()
        {
            string content;
            using (var reader = new StreamReader(_path, Encoding.UTF8))
            {
                content = reader.ReadToEnd();
                reader.Close();
            }

            return content;
        }
    }
}
