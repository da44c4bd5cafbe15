namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// The role of a project file in a project
    /// </summary>
    public enum ProjectFileRole
    {
        /// <summary>
        /// A file where the role is currently unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A file that will given translation units, where the source and the target content will be translated
        /// in structured content - files like XML or XLIFF.
        /// </summary>
        Translatable = 1,
        /// <summary>
        /// A file of which the binary content will need to be localized, but where no structured per-content
        /// is available. These are files with resources such as Java properties (.props) or images, or when
        /// a filter settings are in place to keep the file binary.
        /// </summary>
        Localizable = 2,
        /// <summary>
        /// Not a monolingual target such as translatable or localizable but a reference file.
        /// </summary>
        Reference = 3,
        /// <summary>
        /// Not a monolingual target such as translatable or localizable but a auxiliary file.
        /// </summary>
        Auxiliary = 4,
    }
}
