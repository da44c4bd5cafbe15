/*
 * Entity settings for standalone HTML. The same base call as the embedded variant activates both
 * well-known entity sets, but no individual entities are disabled, so zwj and zwnj keep the set
 * builder's settings.
 */
using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Entity
{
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
