namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The sniffer settings of the any-XML file type: any document or fragment with an element of its own is
    /// accepted (a fragment is read inside the sniffer's own "sdlroot" element, which does not count).
    /// </summary>
    public class GenericXmlFileSnifferSettings : XmlFileSnifferSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            XPaths.XPaths.Add("//*[local-name() != 'sdlroot']");
        }
    }
}
