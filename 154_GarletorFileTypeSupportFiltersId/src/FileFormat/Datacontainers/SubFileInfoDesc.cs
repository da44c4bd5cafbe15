using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A sub-group of the IPTC group of the file information (contact, image, content).
    /// </summary>
    public class SubFileInfoDesc : FileInfoDesc
    {
        public SubFileInfoDesc(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitSubFileInfoDesc(this);
        }
    }
}
