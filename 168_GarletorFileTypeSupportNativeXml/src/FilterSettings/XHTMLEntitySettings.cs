using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The entity settings of the XHTML file type: the XML entities and the named entities of HTML are converted.
    /// </summary>
    public class XHTMLEntitySettings : EntitySettings
    {
        public XHTMLEntitySettings() : base(true, sets =>
        {
            sets[EntitySetBuilder.WellKnownEntitySetNames.DefaultXMLEntitySet.ToString()].Active = true;
            sets[EntitySetBuilder.WellKnownEntitySetNames.HtmlStandard.ToString()].Active = true;
        })
        {
        }
    }
}
