using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Base of the items that hold other items (segments, tag pairs, markers).
    /// </summary>
    public abstract class AbstractMarkupDataContainer : MarkupDataContainer, IAbstractMarkupData
    {
        public IAbstractMarkupDataContainer Parent { get; set; }

        public int IndexInParent => Parent?.IndexOf(this) ?? -1;

        public IParagraph ParentParagraph => AbstractMarkupData.FindParagraph(Parent);

        public void RemoveFromParent() => Parent?.Remove(this);

        public abstract void AcceptVisitor(IMarkupDataVisitor visitor);
    }
}
