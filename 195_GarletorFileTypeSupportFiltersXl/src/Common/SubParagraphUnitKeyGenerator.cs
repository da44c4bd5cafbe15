/*
 * Derives a TagMatching key for a paired inline tag from its parsed start tag, end tag and the
 * inline text gathered so far. The constructor computes the key once. It chooses which tag
 * supplies the name and id, and it takes the offset from the length of the inline text.
 * TagMatching then exposes the result as an immutable value compared by name, id and offset.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    internal class SubParagraphUnitKeyGenerator
    {
        private readonly PairedTagData _pairedTagData;

        public SubParagraphUnitKeyGenerator(PairedTagData pairedTagData)
        {
            _pairedTagData = pairedTagData;
            BuildTagMatching();
        }

        private void BuildTagMatching()
        {
            string name;
            string id;
            XmlNodeParsed startTag = _pairedTagData.StartTag;
            XmlNodeParsed endTag = _pairedTagData.EndTag;

            // The end tag supplies name and id when there is no start tag, or when the pair is a
            // bpt/ept with equal id attributes. For example, bpt id="1" with ept id="2" falls back
            // to the start tag and gives bpt/"1". With both tags null the else branch dereferences
            // null, so at least one must be set.
            if (endTag != null && (startTag == null || PairedTagDataIsCompleteEptBpt(startTag, endTag)))
            {
                name = endTag.Name;
                id = GetIdAttributeValue(endTag);
            }
            else
            {
                name = startTag.Name;
                id = GetIdAttributeValue(startTag);
            }

            int offset = _pairedTagData.InlineText.Length;
            this.TagMatching = new TagMatching(name, id, offset);
        }

        private bool PairedTagDataIsCompleteEptBpt(XmlNodeParsed startTag, XmlNodeParsed endTag)
        {
            return (GetIdAttributeValue(startTag) == GetIdAttributeValue(endTag)) && (startTag.Name == "bpt" && endTag.Name == "ept");
        }

        private string GetIdAttributeValue(XmlNodeParsed node)
        {
            // Matches on LocalName, so a prefixed id attribute also counts; an absent id yields an
            // empty string.
            XmlNodeAttributeParsed idAttribute = node.Attributes.FirstOrDefault(a => a.LocalName == "id");
            return idAttribute == null ? string.Empty : idAttribute.Value;
        }

        public TagMatching TagMatching { get; private set; }
    }


    internal struct TagMatching
    {
        private readonly string _name;
        private readonly string _id;
        private readonly int _offset;

        public string Name
        {
            get { return _name; }
        }

        public string Id
        {
            get { return _id; }
        }

        public int Offset
        {
            get { return _offset; }
        }

        public TagMatching(string name, string id, int offset)
        {
            this = default(TagMatching);

            // Only the name is required; a null id is allowed and hashes as 0.
            if (name == null)
                throw new System.ArgumentNullException("name");

            this._name = name;
            this._id = id;
            this._offset = offset;
        }

        public bool Equals(TagMatching other)
        {
            return _name == other._name 
                && _id == other._id 
                && _offset == other._offset;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is TagMatching && Equals((TagMatching)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = _name.GetHashCode();
                hashCode = (hashCode*397) ^ (_id != null ? _id.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ _offset;
                return hashCode;
            }
        }
    }
}
