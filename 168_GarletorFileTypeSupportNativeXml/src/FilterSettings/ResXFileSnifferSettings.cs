namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The sniffer settings of the .NET resource file type: a root element holding resource headers.
    /// </summary>
    public class ResXFileSnifferSettings : XmlFileSnifferSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            XPaths.XPaths.Add("/root/resheader[@name='resmimetype']");
        }
    }
}
