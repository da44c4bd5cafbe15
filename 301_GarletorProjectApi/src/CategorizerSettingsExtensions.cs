using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// The settings texts that <see cref="DefaultCategorizers"/> groups task files by. Files
    /// carry their settings as a bundle (<see cref="IObjectWithSettings.Settings"/>); each text is
    /// the XML of one settings group of the bundle, or of the whole bundle, as
    /// <see cref="SettingsUtil.SerializeSettingsBundle"/> writes it. Equal texts mean equal settings.
    /// </summary>
    internal static class CategorizerSettingsExtensions
    {
        private const string TranslationMemorySettingsGroupId = nameof(Settings.TranslationMemorySettings);
        private const string TermbaseSettingsGroupId = nameof(Settings.TermRecognitionSettings);
        private const string ContextTmSettingsGroupId = "ContextMatchSettings";
        private const string StaggerSettingsGroupId = "STaggerSettings";
        private const string TranslationMemoryUserIdSettingId = "TranslationMemoryUserId";

        extension(ISettingsBundle bundle)
        {
            /// <summary>XML of the translation memory settings group; null when the bundle has none.</summary>
            public string TranslationMemorySettingsXml => GroupXml(bundle, TranslationMemorySettingsGroupId);

            /// <summary>XML of the term recognition settings group; null when the bundle has none.</summary>
            public string TermbaseSettingsXml => GroupXml(bundle, TermbaseSettingsGroupId);

            /// <summary>XML of the context match settings group; null when the bundle has none.</summary>
            public string ContextTmSettingsXml => GroupXml(bundle, ContextTmSettingsGroupId);

            /// <summary>XML of the STagger (tag settings) group; null when the bundle has none.</summary>
            public string StaggerSettingsXml => GroupXml(bundle, StaggerSettingsGroupId);

            /// <summary>
            /// XML of the settings group <paramref name="name"/>; with a null name, XML of every group
            /// that is not one of the built-in groups above, so plug-in settings group the files.
            /// </summary>
            public string GetUserDefinedSettingsXml(string name)
            {
                if (name != null)
                {
                    return GroupXml(bundle, name);
                }
                var builtIn = new[] { TranslationMemorySettingsGroupId, TermbaseSettingsGroupId, ContextTmSettingsGroupId, StaggerSettingsGroupId };
                var root = BundleXml(bundle);
                if (root == null)
                {
                    return null;
                }
                root.Elements().Where(group => builtIn.Contains((string)group.Attribute("Id"))).Remove();
                return root.ToString(SaveOptions.DisableFormatting);
            }

            /// <summary>XML of all the bundle's own settings.</summary>
            public string ToXml()
            {
                return BundleXml(bundle)?.ToString(SaveOptions.DisableFormatting);
            }
        }

        extension(ITranslatableFile file)
        {
            /// <summary>
            /// The user name written into file-based translation memories for this file's updates,
            /// kept in its translation memory settings; null when none is set.
            /// </summary>
            public string TranslationMemoryUserId
            {
                get
                {
                    var settings = file.Settings;
                    if (settings == null || !settings.ContainsSettingsGroup(TranslationMemorySettingsGroupId))
                    {
                        return null;
                    }
                    settings.GetSettingsGroup(TranslationMemorySettingsGroupId).GetSetting(TranslationMemoryUserIdSettingId, out string userId);
                    return userId;
                }
            }
        }

        private static string GroupXml(ISettingsBundle bundle, string groupId)
        {
            if (bundle == null || !bundle.ContainsSettingsGroup(groupId))
            {
                return null;
            }
            return BundleXml(bundle)?.Elements()
                .FirstOrDefault(group => (string)group.Attribute("Id") == groupId)?
                .ToString(SaveOptions.DisableFormatting);
        }

        private static XElement BundleXml(ISettingsBundle bundle)
        {
            if (bundle == null)
            {
                return null;
            }
            using (var text = new StringWriter())
            {
                using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    SettingsUtil.SerializeSettingsBundle(writer, bundle);
                }
                return XElement.Parse(text.ToString());
            }
        }
    }
}
