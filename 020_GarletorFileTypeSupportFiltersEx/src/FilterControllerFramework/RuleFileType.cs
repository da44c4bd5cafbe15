using System.ComponentModel;

namespace Garletor.FileTypeSupport.Filters.Excel.FilterControllerFramework
{
    /// <summary>
    /// This will contain all the rule files used for the forward and backward process.
    /// The number should always follow the order in which rules to be written to filemap.rul file.
    /// </summary>
    public enum RuleFileType
    {
        /// <summary>
        /// The Description holds the rule path, and the member order must match the order rules are
        /// written to filemap.rul, so reordering changes the output.
        /// </summary>
        [Description("root/forward/filemap")]
        EXTRACTOR,
        [Description("root/backward/filemap")]
        GENERATOR
    }
}
