/*
 * Declares a visitor that walks a source element and its matching target element together. It has
 * one method for each element kind: paragraph and character style ranges, hyperlinks, cross
 * references and paragraph destinations.
 */
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    /// <summary>
    /// Generic interface for dual visiting based on double dispatch
    /// </summary>
    public interface IDualVisitor
    {
        /// <summary>
        /// Every method takes the source first and the target second.
        /// </summary>
        void VisitParagraphStyleRange(IVisitable sourceparagraphStyleRange, IVisitable targetparagraphStyleRange);

        void VisitCharacterStyleRange(IVisitable sourcecharacterStyleRange, IVisitable targetcharacterStyleRange);

        void VisitHyperlink(IVisitable sourcehyperlink, IVisitable targethyperlink);

        void VisitCrossReference(IVisitable sourceCrossReference, IVisitable targetCrossReference);

        void VisitParagraphDestination(IVisitable sourceParaDestination, IVisitable targetParaDestination);
    }
}
