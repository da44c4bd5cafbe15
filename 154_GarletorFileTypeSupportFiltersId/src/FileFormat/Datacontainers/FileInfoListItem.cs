using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A property of the file information that is a list (keywords, categories): its items in order.
    /// </summary>
    public class FileInfoListItem : AItemContainer
    {
        public FileInfoListItem(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public string Type { get; set; }

        /// <summary>
        /// The list's items, each with its translation, written in the list's place.
        /// </summary>
        public string TargetContent
        {
            get
            {
                var content = new System.Text.StringBuilder();
                foreach (var item in Items ?? new System.Collections.ArrayList())
                {
                    var listItem = item as FileInfoItem;
                    if (listItem != null)
                    {
                        content.Append(listItem.TargetContent);
                    }
                }
                return content.ToString();
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFileInfoListItem(this);
        }
    }
}
