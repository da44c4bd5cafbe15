namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The whitespace settings of the DocBook file type; whitespace is treated as in any XML file.
    /// </summary>
    public class DocBookWhitespaceProcessorSettings : WhitespaceProcessorSettings
    {
    }
}
