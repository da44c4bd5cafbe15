/*
 * A plain pair of strings linking a paragraph style name to a context type.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    class ParagrpahMappingRule
    {
        public string ParagraphStyleName { get; set; }
        public string ContextType { get; set; }
    }
}
