namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// The mapping rule class, containing the information on how to map paragraph formatting styles to Studio translatable text 
    /// segment types
    /// </summary>
    public class ParagraphMappingRule
    {
        /// <summary>
        /// The paragraph style name of which paragraph format styles will be mapped to Studio translatable text segment types
        /// </summary>
        public string ParagraphStyleName { get; set; }
        
        /// <summary>
        /// The destination of the mapping rule, either Normal (translatable segment) or Locked (locked segment)
        /// </summary>
        public string ContextType { get; set;  }
    }
}
