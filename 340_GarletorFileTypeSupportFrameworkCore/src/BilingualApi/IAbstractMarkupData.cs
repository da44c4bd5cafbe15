using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// An item of bilingual content: text, tags, markers and the containers that hold them.
    /// </summary>
    public interface IAbstractMarkupData : ICloneable
    {
        /// <summary>
        /// The container this item is in, or null when it is not in one.
        /// </summary>
        IAbstractMarkupDataContainer Parent { get; set; }

        /// <summary>
        /// The position of this item in its parent, or -1 when it has no parent.
        /// </summary>
        int IndexInParent { get; }

        /// <summary>
        /// The paragraph this item is in, found by going up through the parents.
        /// </summary>
        IParagraph ParentParagraph { get; }

        /// <summary>
        /// Takes this item out of its parent.
        /// </summary>
        void RemoveFromParent();

        /// <summary>
        /// Calls the visitor method for this kind of item.
        /// </summary>
        void AcceptVisitor(IMarkupDataVisitor visitor);
    }
}
