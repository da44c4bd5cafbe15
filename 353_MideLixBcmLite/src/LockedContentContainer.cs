/*
 * Wraps markup that is not to be translated and keeps its children in order; visitors reach it
 * through VisitLockedContentContainer.
 */
using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// Markup that is not to be translated.
    /// </summary>
    public class LockedContentContainer : MarkupDataContainer
    {
        public LockedContentContainer(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Leaves Id null.
        /// </summary>
        public LockedContentContainer()
        {
        }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitLockedContentContainer(this);
        }
    }
}
