using System.Xml;

using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Sniffer of (physical) attributes that are specific to ITS 
    /// </summary>
    internal class ItsFileSniffer: XmlFileSniffer
    {
        /// <summary>
        /// Overrides the base sniffer's settings factory, so ITS attribute detection uses the ITS
        /// sniffer settings in place of the base XmlFileSnifferSettings.
        /// </summary>
        protected override XmlFileSnifferSettings GetFileSnifferSettingsObject()
        {
            return new ITSFileSnifferSettings();
        }
    }
}
