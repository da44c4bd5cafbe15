/*
 * Context-information keys for where a sub-paragraph starts and ends and for how many
 * sub-paragraph units there are.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class LocationDetailsConstants
    {
        #region SubParagraph constants

        public const string StartsAt = "StartsAt";
        public const string EndsAt = "EndsAt";
        public const string ContextInfo = "LocationDetails";
        public const string SubParagraphUnitCount = "SubParagraphUnitCount";

        #endregion
    }
}
