namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The verification settings of the XHTML file type; it validates as any XML file does.
    /// </summary>
    public class XHTMLVerificationSettings : VerificationSettings
    {
    }
}
