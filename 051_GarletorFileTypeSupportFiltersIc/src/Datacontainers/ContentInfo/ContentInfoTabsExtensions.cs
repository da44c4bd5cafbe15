/*
 * Maps values of the ContentInfoTabs enum to a short group code and to a display caption through
 * two independent extension methods. They share no state, so they can be called in any order.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo {
    internal static class ContentInfoTabsExtensions {
        #region methods
        /// <summary>
        /// used for group codes
        /// </summary>
        public static string GetGroupCode(this ContentInfoTabs tab) {
            switch (tab) {
                case ContentInfoTabs.Description:
                    return "DSC";
                case ContentInfoTabs.IPTC:
                    return "IPT";
                case ContentInfoTabs.IPTCExtension:
                    return "IEX";
                case ContentInfoTabs.VideoData:
                    return "VID";
                case ContentInfoTabs.AudioData:
                    return "AUD";
                case ContentInfoTabs.MobileSWF:
                    return "SWF";
                case ContentInfoTabs.Categories:
                    return "CTG";
                case ContentInfoTabs.Origin:
                    return "ORG";
                case ContentInfoTabs.DICOM:
                    return "DCM";
                // Any tab not listed here has no group code, so callers get null and must handle
                // it.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gives spaced, readable captions for tabs whose member names join several words.
        /// </summary>
        public static string GetGroupCaption(this ContentInfoTabs tab) {
            switch (tab) {
                case ContentInfoTabs.IPTCExtension:
                    return "IPTC Extension";
                case ContentInfoTabs.VideoData:
                    return "Video Data";
                case ContentInfoTabs.AudioData:
                    return "Audio Data";
                case ContentInfoTabs.MobileSWF:
                    return "Mobile SWF";
                // Every other tab uses its enum member name unchanged, so Categories yields
                // "Categories" and DICOM yields "DICOM".
                default:
                    return tab.ToString();
            }
        }
        #endregion
    }
}
