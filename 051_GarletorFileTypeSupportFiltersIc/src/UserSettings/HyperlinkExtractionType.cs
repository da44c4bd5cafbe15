/*
 * Hyperlink extraction levels; None, Common and All are aliases that share the values 0, 1 and 2
 * of the longer names.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.UserSettings
{
    public enum HyperlinkExtractionType
    {
        DoNotExtract,
        CommonTypes,
        AllTypes,
        None = DoNotExtract,
        Common = CommonTypes,
        All = AllTypes
    }
}
