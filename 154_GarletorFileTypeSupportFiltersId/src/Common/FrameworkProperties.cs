/*
 * A settable bag of tag-related values with no behaviour of its own. Formatting is an
 * OrderedDictionary, so its entries keep insertion order and can be read by key or by index.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    public class FrameworkProperties
    {
        public string TagContent { get; set; }
        public TagType TagType { get; set; }
        public string DisplayText { get; set; }
        public SegmentationType SegmentationHint { get; set; }
        public IList<LocalizableContentProperties> LocalizableProperties { get; set; }
        public IDictionary<string,string> CustomProperties { get; set; }
        public OrderedDictionary Formatting { get; set; }
        public bool CanHide { get; set; }
    }
}
