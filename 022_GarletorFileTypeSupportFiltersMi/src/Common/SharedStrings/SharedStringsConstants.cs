/*
 * Names for the shared string table root and its items, plus that part's content type and path.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.SharedStrings
{
    internal static class SharedStringsConstants
    {
        public const string SharedStringTable = "sst";
        public const string SharedStringItem = "si";

        public const string XmlNamespacesAndPrefixesMetaKey = "SstXmlNamespacesAndPrefixes";
        public const string ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";
        /// <summary>
        /// Starts with "/" at the package root, unlike ArchivePaths.RelativeSharedStringsFilePath,
        /// which has no leading slash.
        /// </summary>
        public const string RelativeSharedStringsTablePath = "/xl/sharedStrings.xml";
    }
}
