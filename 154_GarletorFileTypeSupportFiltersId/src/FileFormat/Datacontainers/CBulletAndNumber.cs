using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The bullets and numbering of a paragraph style: its bullet or number format.
    /// </summary>
    public class CBulletAndNumber : AItemContainer
    {
        public CBulletAndNumber(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitBulletNumbering(this);
        }
    }
}
