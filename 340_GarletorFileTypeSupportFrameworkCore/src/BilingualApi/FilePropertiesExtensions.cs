namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// File sections: a file of the bilingual document together with the sub-content files (streams of embedded
    /// content) that carry on from it. A file outside sub-content is a section of its own; a run of sub-content files
    /// starts at the file marked as its start (which may be the file the content is embedded in) and ends at the one marked
    /// as its end.
    /// </summary>
    public static class FilePropertiesExtensions
    {
        public const string SubContentStreamKey = "GARLETOR_SUBCONTENT_STREAM";
        public const string SubContentStreamLevelKey = "GARLETOR_SUBCONTENT_STREAM_LEVEL";
        public const string SubContentFileStartKey = "GARLETOR_SUBCONTENT_FILE_START";
        public const string SubContentFileEndKey = "GARLETOR_SUBCONTENT_FILE_END";

        public static bool IsStartOfFileSection(this IFileProperties fileProperties)
        {
            return !IsSubContent(fileProperties) || fileProperties.FileConversionProperties.GetMetaData(SubContentFileStartKey) != null;
        }

        public static bool IsEndOfFileSection(this IFileProperties fileProperties)
        {
            var conversionProperties = fileProperties.FileConversionProperties;
            if (conversionProperties?.GetMetaData(SubContentFileEndKey) != null)
            {
                return true;
            }
            // A file that opens sub-content goes on until the end marker.
            return !IsSubContent(fileProperties) && conversionProperties?.GetMetaData(SubContentFileStartKey) == null;
        }

        private static bool IsSubContent(IFileProperties fileProperties)
        {
            var conversionProperties = fileProperties.FileConversionProperties;
            return conversionProperties != null
                && (string.Equals(conversionProperties.GetMetaData(SubContentStreamKey), bool.TrueString, System.StringComparison.OrdinalIgnoreCase)
                    || conversionProperties.GetMetaData(SubContentStreamLevelKey) != null);
        }
    }
}
