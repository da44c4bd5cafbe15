namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The sniffer settings of the ITS file type: documents that use the ITS namespace.
    /// </summary>
    public class ITSFileSnifferSettings : XmlFileSnifferSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Namespaces.Namespaces.Add("http://www.w3.org/2005/11/its");
        }
    }
}
