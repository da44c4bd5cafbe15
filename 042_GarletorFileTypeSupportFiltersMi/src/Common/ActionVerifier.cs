/*
 * Bundles four flags, set at construction, that tell whether an item may be moved to another
 * paragraph, deleted, cloned or marked as inserted.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
    internal class ActionVerifier
    {
        public ActionVerifier(bool canBeMovedToDifferentParagraph, bool canBeDeleted, bool canBeCloned, bool canBeMarkedAsInserted)
        {
            CanBeMovedToDifferentParagraph = canBeMovedToDifferentParagraph;
            CanBeDeleted = canBeDeleted;
            CanBeCloned = canBeCloned;
            CanBeMarkedAsInserted = canBeMarkedAsInserted;
        }

        /// <summary>
        /// With private setters, only this class can change the flags, and the shown code sets them
        /// only in the constructor.
        /// </summary>
        public bool CanBeMovedToDifferentParagraph { get; private set; }

        public bool CanBeDeleted { get; private set; }

        public bool CanBeCloned { get; private set; }
        public bool CanBeMarkedAsInserted { get; private set; }
    }
}
