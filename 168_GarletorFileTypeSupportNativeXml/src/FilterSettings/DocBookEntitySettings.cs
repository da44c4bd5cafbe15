using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The entity settings of the DocBook file type: the XML entities are converted.
    /// </summary>
    public class DocBookEntitySettings : EntitySettings
    {
        public DocBookEntitySettings() : base(true, sets =>
        {
            sets[EntitySetBuilder.WellKnownEntitySetNames.DefaultXMLEntitySet.ToString()].Active = true;
        })
        {
        }
    }
}
