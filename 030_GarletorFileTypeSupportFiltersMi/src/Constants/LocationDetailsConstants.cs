/*
 * Keys for location metadata: start and end markers, the context information name and a count of
 * sub paragraph units.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class LocationDetailsConstants
    {
        public const string StartsAt = "StartsAt";

        public const string EndsAt = "EndsAt";

        public const string ContextInfo = "LocationDetails";

        public const string SubParagraphUnitCount = "SubParagraphUnitCount";
    }
}
