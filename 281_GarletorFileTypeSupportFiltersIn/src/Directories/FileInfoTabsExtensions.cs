/*
 * Maps a file information tab to a three-letter group code and to a caption. Tabs without a code
 * give null. Captions are the enum name, except for three tabs whose names need a space.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Directories
{
	/// <summary>
	/// The code and caption of the file information tab a metadata field is shown on.
	/// </summary>
	internal static class FileInfoTabsExtensions
	{
		public static string GetGroupCode(this FileInfoTabs tab)
		{
			switch (tab)
			{
				case FileInfoTabs.Description:
					return "DSC";
				case FileInfoTabs.IPTC:
					return "IPT";
				case FileInfoTabs.VideoData:
					return "VID";
				case FileInfoTabs.AudioData:
					return "AUD";
				case FileInfoTabs.MobileSWF:
					return "SWF";
				case FileInfoTabs.Categories:
					return "CTG";
				case FileInfoTabs.Origin:
					return "ORG";
				case FileInfoTabs.DICOM:
					return "DCM";
				// Any other tab has no group code, so callers get null for it.
				default:
					return null;
			}
		}

		public static string GetGroupCaption(this FileInfoTabs tab)
		{
			switch (tab)
			{
				case FileInfoTabs.VideoData:
					return "Video Data";
				case FileInfoTabs.AudioData:
					return "Audio Data";
				case FileInfoTabs.MobileSWF:
					return "Mobile SWF";
				default:
					// For example, Description is shown as "Description" and IPTC as "IPTC".
					return tab.ToString();
			}
		}
	}
}
