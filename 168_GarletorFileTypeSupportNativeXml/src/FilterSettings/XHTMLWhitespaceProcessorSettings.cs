namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The whitespace settings of the XHTML file type: whitespace is normalized as a browser shows it, unless
    /// xml:space="preserve" says otherwise.
    /// </summary>
    public class XHTMLWhitespaceProcessorSettings : WhitespaceProcessorSettings
    {
    }
}
