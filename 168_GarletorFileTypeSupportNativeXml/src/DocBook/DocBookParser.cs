using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.DocBook
{
    /// <summary>
    /// The XML parser with the DocBook parser rules (<see cref="DocBookParserSettings"/>).
    /// </summary>
    internal class DocBookParser : XmlParser
    {
        protected override XmlParserSettings GetParserSettingsObject()
        {
            return new DocBookParserSettings();
        }
    }
}
