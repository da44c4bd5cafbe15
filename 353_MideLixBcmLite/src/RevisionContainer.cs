/*
 * Holds markup that track changes inserted or deleted, with the kind of change taken from the
 * Garletor BCM model; visitors reach it through VisitRevisionContainer.
 */
using Garletor.Core.Bcm.BcmModel;
using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// Markup inserted or deleted with track changes.
    /// </summary>
    public class RevisionContainer : MarkupDataContainer
    {
        public RevisionContainer(RevisionType revisionType)
        {
            RevisionType = revisionType;
        }

        /// <summary>
        /// Leaves RevisionType at the enum's default value.
        /// </summary>
        public RevisionContainer()
        {
        }

        public RevisionType RevisionType { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitRevisionContainer(this);
        }
    }
}
