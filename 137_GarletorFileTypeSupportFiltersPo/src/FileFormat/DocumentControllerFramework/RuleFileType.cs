using System.ComponentModel;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
    /// <summary>
    /// RuleFileType defines an internal path for resource conversion.
    /// </summary>
    public enum RuleFileType
    {
        /// <summary>
        /// EXTRACTOR defines the root path that extractor should use.
        /// </summary>
        [Description("root/forward/filemap")]
        EXTRACTOR,

        /// <summary>
        /// GENERATOR defines the root path that generator should use.
        /// </summary>
        [Description("root/backward/filemap")]
        GENERATOR,

        /// <summary>
        /// GENERATOR_BUILDER defines the root path that builder in generator should use.
        /// </summary>
        [Description("root/backward/builder/filemap")]
        GENERATOR_BUILDER,

        /// <summary>
        /// UNZIP defines the root path that unziper should use.
        /// </summary>
        [Description("root/extract//filemap")]
        UNZIP
    }
}
