using System.Collections;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A group of the file information, one a schema: its items in order and by their property name.
    /// </summary>
    public class FileInfoDesc : AItemContainer
    {
        public FileInfoDesc(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The group's kind: description, rights, origin, dicom, dynamicmedia, iptc (or an IPTC sub-group).</summary>
        public string Type { get; set; }

        /// <summary>The items (<see cref="FileInfoItem"/>, <see cref="FileInfoListItem"/>) by their property name.</summary>
        public Hashtable DescriptionsTable { get; set; }

        public override string GetContextInfo()
        {
            return Type;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFileInfoDesc(this);
        }
    }
}
