namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Which version of a file the export task copies out.
    /// </summary>
    public enum ExportFileVersion
    {
        /// <summary>
        /// The file in its original format, generated from its translation.
        /// </summary>
        ExportOriginalVersion,

        /// <summary>
        /// The file's latest bilingual version.
        /// </summary>
        ExportBilingualVersion
    }
}
