/*
 * A plain text item whose text lives in its properties. Equality, hashing and ToString all read
 * that text, and cloning copies the properties.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Plain text; two text items are equal when their text is.
    /// </summary>
    public class Text : AbstractMarkupData, IText
    {
        public Text()
        {
        }

        public Text(ITextProperties properties)
        {
            Properties = properties;
        }

        public ITextProperties Properties { get; set; }

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitText(this);

        public override object Clone() => new Text((ITextProperties)Properties?.Clone());

        /// <summary>
        /// A null Properties and a null Text read alike, so two such items are equal and both hash
        /// to 0. The runtime types must also match exactly.
        /// </summary>
        public override bool Equals(object obj) => obj is Text other && other.GetType() == GetType() && other.Properties?.Text == Properties?.Text;

        public override int GetHashCode() => Properties?.Text?.GetHashCode() ?? 0;

        public override string ToString() => Properties?.Text ?? string.Empty;
    }
}
