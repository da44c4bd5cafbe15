using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl
{
    /// <summary>
    /// A piece of an HTML document: a start or end tag with its name and attributes, text, a comment
    /// or a server-side script, and the offset in the document where it starts.
    /// </summary>
    internal class Entity
    {
        public EntityType EntityType { get; set; }

        public string Name { get; set; }

        public int Position { get; set; }

        /// <summary>
        /// The entity as it stands in the document: the text of a text, comment or script entity, the markup of a tag.
        /// </summary>
        public string Content { get; set; }

        public bool IsSelfClosing { get; set; }

        public List<EntityAttribute> Attributes { get; set; } = new List<EntityAttribute>();

        public Entity CloneWithAttributes(IEnumerable<EntityAttribute> attributes)
        {
            var clone = (Entity)MemberwiseClone();
            clone.Attributes = new List<EntityAttribute>(attributes);
            return clone;
        }
    }
}
