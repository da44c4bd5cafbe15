/*
 * Two enums: one sets how much content info is extracted (none, description, or description and
 * keywords), and the other names the content-info tabs.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    public enum ContentInfoExtractMode
    {
        None,
        DescriptionOnly,
        DescriptionAndKeywords
    }

    public enum ContentInfoTabs
    {
        Description,
        IPTC,
        IPTCExtension,
        VideoData,
        AudioData,
        MobileSWF,
        Categories,
        Origin,
        DICOM,
        Table
    }
}
