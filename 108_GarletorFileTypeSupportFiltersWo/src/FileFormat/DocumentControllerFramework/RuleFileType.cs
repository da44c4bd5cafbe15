/*
 * Names three kinds of rule file, each tagged through a Description attribute with a
 * slash-separated path string that code can read back by reflection.
 */
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using System.ComponentModel;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework
{
    public enum RuleFileType
    {
        [Description("root/forward/filemap")]
        EXTRACTOR,
        [Description("root/backward/filemap")]
        GENERATOR,
        [Description("root/backward/builder/filemap")]
        GENERATOR_BUILDER
    }
}
