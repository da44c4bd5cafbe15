using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings
{
    /// <summary>
    /// The entity settings of the HTML file type: entities are converted, and the standard and
    /// non-standard HTML entity sets are on.
    /// </summary>
    public class HtmlEntitySettings : EntitySettings
    {
        public HtmlEntitySettings() : base(true, sets =>
        {
            sets[EntitySetBuilder.WellKnownEntitySetNames.HtmlStandard.ToString()].Active = true;
            sets[EntitySetBuilder.WellKnownEntitySetNames.NonHtmlStandard.ToString()].Active = true;
        })
        {
        }
    }
}
