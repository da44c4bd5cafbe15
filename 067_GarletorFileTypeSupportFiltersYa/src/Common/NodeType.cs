/*
 * Lists the kinds of node a paragraph can record: five scalar styles plus three non-content kinds.
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Common
{
    internal enum NodeType
    {
        Plain,
        SingleQuoted,
        DoubleQuoted,
        Literal,
        Folded,
        FileLevelComments,
        MappingStart,
        MappingEnd
    }
}
