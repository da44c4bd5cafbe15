/*
 * Holds one fixed route name string for each top-level entity kind found: html, head, body and
 * meta.
 */
namespace Garletor.FileTypeSupport.Filters.Html.Constants
{
    internal static class MarkTopLevelEntitiesFoundRouteConstants
    {
        public const string HtmlFound = "HtmlEntityFound";

        public const string HeadFound = "HeadEntityFound";

        public const string BodyFound = "BodyEntityFound";

        public const string MetaFound = "MetaEntityFound";
    }
}
