/*
 * Carries three permission flags for an item: whether it may be moved to another paragraph,
 * deleted, or cloned. The constructor sets them once, and they are read-only afterwards.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    internal class ActionVerifier
    {
        public bool CanBeMovedToDifferentParagraph { get; private set; }
        public bool CanBeDeleted { get; private set; }
        public bool CanBeCloned { get; private set; }

        public ActionVerifier(bool canBeMovedToDifferentParagraph, bool canBeDeleted, bool canBeCloned)
        {
            CanBeMovedToDifferentParagraph = canBeMovedToDifferentParagraph;
            CanBeDeleted = canBeDeleted;
            CanBeCloned = canBeCloned;
        }
    }
}
