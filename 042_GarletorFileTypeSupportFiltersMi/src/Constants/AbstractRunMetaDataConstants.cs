/*
 * Holds two metadata key strings, and the text of each key equals its own field name.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class AbstractRunMetaDataConstants
    {
        public static string DeletedWithinRevisionKey = "DeletedWithinRevisionKey";
        public static string InsertedWithinRevisionKey = "InsertedWithinRevisionKey";
    }
}
