/*
 * A format string that joins two IDs with the literal text DELIMITER between them.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    internal static class Constants
    {
        public const string IdCombinationFormat = "{0}DELIMITER{1}";
    }
}
