/*
 * Loads a settings bundle from a profile XML file, or else creates a new one under the given
 * parent. An existing file is patched by string replacements, written back, then parsed from its
 * SettingsBundle element; on any failure the error is logged, a .bak copy is attempted and the
 * fallback bundle is returned.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using System;
using System.IO;
using System.Xml;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    public class UserProfilesLoader : IUserProfilesLoader
    {
        public ISettingsBundle LoadSettings(string filePath, ISettingsBundle parent, ILogger log)
        {
            ISettingsBundle settingsBundle;
            if (File.Exists(filePath))
            {
                try
                {
                    //otherwise we are unable to load a pre karoo userprofile
                    string content = File.ReadAllText(filePath);

                    // Plain text replacements over the whole file, not XML edits, so an old string
                    // is replaced wherever it appears, not just in namespace declarations.
                    content = content.Replace("http://schemas.datacontract.org/2004/07/Garletor.Desktop.Common", "http://schemas.datacontract.org/2004/07/Garletor.Platform.UI.DataListControl");
                    content = content.Replace("http://garletor.com/commute/2011", "http://schemas.datacontract.org/2004/07/Garletor.ProjectApi.Server.Model");
                    content = content.Replace("http://schemas.microsoft.com/clr/nsassem/Infragistics.Win.UltraWinDock/Infragistics4.Win.UltraWinDock.v22.2", "http://schemas.microsoft.com/clr/nsassem/Infragistics.Win.UltraWinDock/Infragistics4.Win.UltraWinDock.v23.2");

                    //this fixes namespace and a property name that are not backward compatible
                    content = content.Replace("<DataMember>PercentComplete</DataMember>", "<DataMember>PercentCompleteBySegments</DataMember>");

                    //This relates to development versions of MideLix 2021
                    content = content.Replace("ArrayOfRibbonGroupLocationAttribute", "ArrayOfRibbonGroupLocation");

                    // The patched content overwrites the original before parsing, so the file on
                    // disk stays patched even if deserialising then fails.
                    File.WriteAllText(filePath, content);

                    using (var xml = XmlReader.Create(filePath))
                    {
                        // Skips to the first SettingsBundle element; ReadSubtree hands the
                        // deserialiser only that element and its children.
                        xml.ReadToFollowing("SettingsBundle");
                        return SettingsUtil.DeserializeSettingsBundle(xml.ReadSubtree(), parent);
                    }
                }
                catch (Exception e)
                {
                    log.LogError(e, "Error loading settings.");
                    try
                    {
                        // When the write above succeeded the copy holds the patched content, and
                        // it overwrites any earlier .bak.
                        var backupFileName = filePath + ".bak";
                        log.LogInformation("Creating backup of settings file: {0}", backupFileName);
                        File.Copy(filePath, backupFileName, true);
                    }
                    catch (Exception fe)
                    {
                        log.LogError(fe, "Failed to mae backup of invalid settings file.");
                    }
                }
            }
            // Reached when the file is missing or loading failed; the second argument is true only
            // when there is no parent.
            settingsBundle = SettingsUtil.CreateSettingsBundle(parent, parent == null);
            return settingsBundle;
        }
    }
}
