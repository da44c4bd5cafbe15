using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Base of the items that hold no other items (text, placeholder tags, location markers, locked content).
    /// </summary>
    public abstract class AbstractMarkupData : IAbstractMarkupData
    {
        public IAbstractMarkupDataContainer Parent { get; set; }

        public int IndexInParent => Parent?.IndexOf(this) ?? -1;

        public IParagraph ParentParagraph => FindParagraph(Parent);

        public void RemoveFromParent() => Parent?.Remove(this);

        public abstract void AcceptVisitor(IMarkupDataVisitor visitor);

        /// <summary>
        /// A deep copy of the item, in no container.
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// The paragraph the container is in, or is: up through the containers and, from locked content, through the
        /// item that owns it.
        /// </summary>
        internal static IParagraph FindParagraph(IAbstractMarkupDataContainer container)
        {
            while (container != null)
            {
                if (container is IParagraph paragraph)
                {
                    return paragraph;
                }
                container = container is ILockedContainer locked
                    ? locked.LockedContent?.Parent
                    : (container as IAbstractMarkupData)?.Parent;
            }
            return null;
        }
    }
}
