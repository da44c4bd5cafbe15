/*
 * Decides whether an alignment's type fits the connection kind requested in a GoToModel, as one
 * IGoToAlignmentCondition among the Go To checks. Check maps Any to true, Disconnected to the two
 * unaligned types, Single to OneToOne, and Multiple to the fixed set of types listed in
 * IsConnectionTypeMultiple.
 */
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions
{
    /// <summary>
    /// Checks if an alignment has the connection type which is expected.
    /// </summary>
    public class ConnectionTypeCondition : IGoToAlignmentCondition
    {
        /// <summary>
        /// Checks if the alignment type matches the requested connection
        /// </summary>
        /// <param name="matchData">Alignment data to be matched</param>
        /// <param name="alignmentData">Alignment data</param>
        /// <returns>boolean value</returns>
        public bool Check(GoToModel matchData, AlignmentData alignmentData)
        {
            var alignmentType = alignmentData.AlignmentType;
            switch (matchData.AlignmentConnection)
            {
                case AlignmentConnection.Any:
                    return true;
                case AlignmentConnection.Disconnected:
                    return alignmentType == AlignmentType.UnalignedSource ||
                           alignmentType == AlignmentType.UnalignedTarget;
                case AlignmentConnection.Single:
                    return alignmentType == AlignmentType.OneToOne;
                case AlignmentConnection.Multiple:
                    return IsConnectionTypeMultiple(alignmentType);
                // Any other connection value matches no alignment.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true only for the listed types; the set is closed, so a type missing from it
        /// never counts as multiple.
        /// </summary>
        private bool IsConnectionTypeMultiple(AlignmentType alignmentType)
        {
            switch (alignmentType)
            {
                case AlignmentType.ManyToMany:
                case AlignmentType.ManyToOne:
                case AlignmentType.OneToMany:
                case AlignmentType.ManyToManyImplicitSource:
                case AlignmentType.ManyToManyImplicitTarget:
                case AlignmentType.ManyToManuImplicitNull:
                case AlignmentType.OneToManyImplicitSource:
                case AlignmentType.OneToManyImplicitTarget:
                // Types with a null side, such as OneToNull and NullToOne, count as multiple here
                // rather than as disconnected.
                case AlignmentType.OneToNull:
                case AlignmentType.ManyToNull:
                case AlignmentType.ManyToNullImplicitSource:
                case AlignmentType.ManyToOneImplcitTarget:
                case AlignmentType.NullToOne:
                    return true;
                // Every other type, including OneToOne and both unaligned types, is not multiple.
                default:
                    return false;
            }
        }
    }
}
