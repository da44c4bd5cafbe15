/*
 * Decides, per text node, whether to collapse its whitespace, from state gathered from earlier
 * parser callbacks. CustomInfo records the rule setting the parser reports, and StructureTag and
 * InlineStartTag record the xml:space value of each tag's markup. Text then consults MustNormalize
 * with that state. Each callback passes the event on to the base processor after its own step.
 */
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Normalizes the whitespace of extracted text (each run becomes one space) or leaves it as
    /// it is. The setting the parser reports for the current element's rule decides first
    /// ("Preserve" or "Normalize"); with "InheritFromParent" the file type's setting decides, where
    /// "NormalizeWithXmlSpaceOverride" keeps the text of an element with xml:space="preserve".
    /// </summary>
    public class WhitespaceProcessor : AbstractNativeExtractionContentProcessor, ISettingsAware
    {
        private const string RuleWhitespaceSettingUri = "http://www.garletor.com/FileTypeSupport/FilterFramework/2.0/XmlParserRuleWhitespaceSetting";
        /// <summary>
        /// Allows spaces around "=" and either quote character, so xml:space = 'preserve' also
        /// matches.
        /// </summary>
        private static readonly Regex XmlSpacePreserve = new Regex("xml:space\\s*=\\s*[\"']preserve[\"']");
        private static readonly Regex XmlSpaceDefault = new Regex("xml:space\\s*=\\s*[\"']default[\"']");
        /// <summary>
        /// Matches any run of spaces, tabs or line breaks: "a \n\t b" becomes "a b", and a leading
        /// or trailing run becomes one space rather than being removed.
        /// </summary>
        private static readonly Regex WhitespaceRun = new Regex("\\s+");

        private readonly WhitespaceProcessorSettings _settings = new WhitespaceProcessorSettings();
        /// <summary>
        /// With this value MustNormalize defers to the file type's setting until the parser reports
        /// a rule setting.
        /// </summary>
        private string _ruleSetting = "InheritFromParent";
        private bool _xmlSpacePreserve;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // Without a matching settings group, the settings keep their defaults.
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public override void CustomInfo(ICustomInfoProperties info)
        {
            if (info.NamespaceUri == RuleWhitespaceSettingUri)
            {
                // Strips only the value wrapper: "<value>Preserve</value>" becomes "Preserve". A
                // value other than "Preserve" or "Normalize" falls through to the file type's
                // setting.
                _ruleSetting = info.ValueXml.Replace("<value>", string.Empty).Replace("</value>", string.Empty);
            }
            base.CustomInfo(info);
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            ReadXmlSpace(tagInfo.TagContent);
            base.StructureTag(tagInfo);
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            ReadXmlSpace(tagInfo.TagContent);
            base.InlineStartTag(tagInfo);
        }

        public override void Text(ITextProperties textInfo)
        {
            if (MustNormalize())
            {
                textInfo.Text = WhitespaceRun.Replace(textInfo.Text, " ");
            }
            base.Text(textInfo);
        }

        private void ReadXmlSpace(string tagContent)
        {
            if (string.IsNullOrEmpty(tagContent))
            {
                return;
            }
            // A tag with neither attribute leaves the flag as it was.
            if (XmlSpacePreserve.IsMatch(tagContent))
            {
                _xmlSpacePreserve = true;
            }
            else if (XmlSpaceDefault.IsMatch(tagContent))
            {
                _xmlSpacePreserve = false;
            }
        }

        private bool MustNormalize()
        {
            switch (_ruleSetting)
            {
                case "Preserve":
                    return false;
                case "Normalize":
                    return true;
            }
            // The default branch also covers "NormalizeWithXmlSpaceOverride" and any unrecognised
            // value.
            switch (_settings.WhitespaceSetting)
            {
                case "AlwaysPreserve":
                    return false;
                case "AlwaysNormalize":
                    return true;
                default:
                    return !_xmlSpacePreserve;
            }
        }
    }
}
