namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The verification settings of a file type made from the XML template; it validates as any XML file does.
    /// </summary>
    public class TemplateXmlVerificationSettings : VerificationSettings
    {
    }
}
