/*
 * Entity settings for HTML embedded in other content. The callback passed to the base constructor
 * activates both well-known entity sets. It then switches off the zwj and zwnj entries in the HTML
 * standard set by clearing their Active, Read and Write flags.
 */
using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Entity
{
    public class EmbeddedHtmlEntitySettings : EntitySettings
    {
        public EmbeddedHtmlEntitySettings() : base(true, sets =>
        {
            sets[EntitySetBuilder.WellKnownEntitySetNames.NonHtmlStandard.ToString()].Active = true;
            EntitySet names = sets[EntitySetBuilder.WellKnownEntitySetNames.HtmlStandard.ToString()];
            names.Active = true;

            // All three flags are cleared for each entity, so it is neither active nor read nor
            // written.
            names["zwj"].Active = false;
            names["zwj"].Read = false;
            names["zwj"].Write = false;

            names["zwnj"].Active = false;
            names["zwnj"].Read = false;
            names["zwnj"].Write = false;
        })
        {
        }
    }
}
