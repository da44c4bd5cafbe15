/*
 * Holds one entity at a time. StartTag, EmptyTag or EndTag each replace it with a new entity whose
 * tokens are the opening token, the qualified name and the closing token. AddAttribute and
 * AddNumericBooleanAttribute then edit that entity, and Build hands it over, so a tag call has to
 * come first.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// Builds a new tag entity with the tokens the markup reader would have read for it, so that it
    /// writes out and edits like a read one. Attributes are added in order, after the name.
    /// </summary>
    internal class EntityBuilder
    {
        private Entity _entity;

        public EntityBuilder StartTag(string localName, string namespacePrefix = null)
        {
            return Tag(EntityType.StartTag, localName, namespacePrefix, Token.EndTagToken);
        }

        public EntityBuilder EmptyTag(string localName, string namespacePrefix = null)
        {
            return Tag(EntityType.EmptyTag, localName, namespacePrefix, Token.EndEmptyToken);
        }

        public EntityBuilder EndTag(string localName, string namespacePrefix = null)
        {
            _entity = NewEntity(EntityType.EndTag, localName, namespacePrefix);
            _entity.Tokens.Add(Token.StartOfEndTagToken);
            _entity.Tokens.Add(new Token(_entity.Name, TokenType.TagToken));
            _entity.Tokens.Add(Token.EndTagToken);
            return this;
        }

        public EntityBuilder AddAttribute(string name, string value)
        {
            _entity.AddAttribute(name, value);
            return this;
        }

        public EntityBuilder AddNumericBooleanAttribute(string name, bool value = true)
        {
            _entity.AddNumericBooleanAttribute(name, value);
            return this;
        }

        /// <summary>
        /// The field is cleared, so later calls on this builder start a new entity and cannot
        /// change the one returned; a second Build without a new tag call returns null.
        /// </summary>
        public Entity Build()
        {
            var entity = _entity;
            _entity = null;
            return entity;
        }

        /// <summary>
        /// Start and empty tags differ only in their entity type and closing token: EndTagToken for
        /// a start tag, EndEmptyToken for an empty one.
        /// </summary>
        private EntityBuilder Tag(EntityType entityType, string localName, string namespacePrefix, Token closingToken)
        {
            _entity = NewEntity(entityType, localName, namespacePrefix);
            _entity.Tokens.Add(Token.StartTagToken);
            _entity.Tokens.Add(new Token(_entity.Name, TokenType.TagToken));
            _entity.Tokens.Add(closingToken);
            return this;
        }

        private static Entity NewEntity(EntityType entityType, string localName, string namespacePrefix)
        {
            // A qualified name given alone (such as "a:rPr") keeps its prefix.
            var colonIndex = localName.IndexOf(ReaderConstants.Colon);
            // An explicit prefix wins over a colon in the name, and a leading colon (index 0) is
            // not split off. EmptyTag("a:rPr") gives prefix "a", local name "rPr" and name
            // "a:rPr".
            if (namespacePrefix == null && colonIndex > 0)
            {
                namespacePrefix = localName.Substring(0, colonIndex);
                localName = localName.Substring(colonIndex + 1);
            }

            // An empty prefix is treated like null, so EmptyTag("rPr", "") gives the name "rPr"
            // with no colon.
            return new Entity
            {
                EntityType = entityType,
                LocalName = localName,
                NamespacePrefix = namespacePrefix ?? string.Empty,
                Name = string.IsNullOrEmpty(namespacePrefix) ? localName : namespacePrefix + ReaderConstants.Colon + localName
            };
        }
    }
}
