using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Content that must not be translated: an item (not a container) that owns the container of the locked items.
    /// It reads as its content.
    /// </summary>
    public class LockedContent : AbstractMarkupData, ILockedContent
    {
        private ILockedContainer _content;

        public LockedContent()
        {
            Content = new LockedContainer();
        }

        public LockedContent(ILockedContentProperties properties)
            : this()
        {
            Properties = properties;
        }

        /// <summary>
        /// The locked items; a container set here is owned by this item.
        /// </summary>
        public ILockedContainer Content
        {
            get => _content;
            set
            {
                _content = value;
                if (value != null)
                {
                    value.LockedContent = this;
                }
            }
        }

        public ILockedContentProperties Properties { get; set; }

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitLockedContent(this);

        public override object Clone()
        {
            var clone = new LockedContent((ILockedContentProperties)Properties?.Clone());
            if (_content != null)
            {
                foreach (var item in _content)
                {
                    clone._content.Add((IAbstractMarkupData)item.Clone());
                }
            }
            return clone;
        }

        public override bool Equals(object obj)
        {
            return obj is LockedContent other && other.GetType() == GetType() && Equals(other.Properties, Properties) && Equals(other.Content, Content);
        }

        public override int GetHashCode() => Content?.GetHashCode() ?? 0;

        public override string ToString() => Content?.ToString() ?? string.Empty;
    }
}
