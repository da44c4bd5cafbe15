/*
 * Result of comparing metadata: all fields match, the timestamp differs, or the fields differ.
 */
namespace Garletor.TranslationStudio.Common.Files
{
    public enum MetadataComparison
    {
        AllFieldsMatch,
        TimestampDifferent,
        FieldsDifferent
    }
}
