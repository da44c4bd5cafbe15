/*
 * Supplies ITS verification settings to the XML file sniffer verifier by overriding its settings
 * factory method.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    internal class ItsFileSnifferVerifier : XmlFileSnifferVerifier
    {
        protected override VerificationSettings GetVerificationSettingsObject()
        {
            // Each call returns a new settings object.
            return new ITSVerificationSettings();
        }
    }
}
