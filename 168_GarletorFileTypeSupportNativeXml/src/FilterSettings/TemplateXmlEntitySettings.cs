using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The entity settings of a file type made from the XML template: the XML entities are converted.
    /// </summary>
    public class TemplateXmlEntitySettings : EntitySettings
    {
        public TemplateXmlEntitySettings() : base(true, sets =>
        {
            sets[EntitySetBuilder.WellKnownEntitySetNames.DefaultXMLEntitySet.ToString()].Active = true;
        })
        {
        }
    }
}
