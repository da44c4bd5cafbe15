/*
 * Represents one parsed markup item, kept in two forms at once: Tokens, the raw pieces whose texts
 * join into the tag as written, and Attributes, the parsed name and value pairs. Add, set and
 * remove keep both forms in step, so ToTagContent gives back the edited tag text.
 * ToFilteredTagContent instead rebuilds the tag from Name and the attribute list. Lookups by name
 * use the first match and return the default, empty Attribute when none matches. As an IMessage,
 * an entity can be published through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
    /// <summary>
    /// The debugger display calls ToTagContent, which also sets IsWrittenIntoTarget.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Name} EntityType={EntityType} Tokens=[{ToTagContent()}]")]
    internal class Entity : IMessage
    {
        public Entity()
        {
            Attributes = new List<Attribute>();
            Tokens = new List<Token>();
            Name = string.Empty;
            Value = string.Empty;
        }

        public Int32 Position { get; set; }

        public bool IsWrittenIntoTarget { get; set; }

        public List<Attribute> Attributes { get; private set; }

        public string Name { get; set; }

        public EntityType EntityType { get; set; }

        public List<Token> Tokens { get; set; }

        public string Value { get; set; }
            
        #region [ Methods ]

        /// <summary>
        /// Joins the token texts in order. When Tokens is null it returns empty and leaves the flag
        /// unchanged.
        /// </summary>
        public virtual string ToTagContent()
        {
            if (Tokens == null)
                return string.Empty;

            var contentBuilder = new System.Text.StringBuilder();
            Tokens.ForEach(t => contentBuilder.Append(t.Text));
            IsWrittenIntoTarget = true;
            return contentBuilder.ToString();
        }

        public string ToFilteredTagContent(Predicate<Attribute> attributesFilter)
        {
            var tagBuilder = new XmlTagBuilder();

            switch (EntityType)
            {
                case EntityType.StartTag:
                    tagBuilder.StartTag(Name);
                    break;
                case EntityType.EmptyTag:
                    tagBuilder.EmptyTag(Name);
                    break;
                case EntityType.EndTag:
                    // End tags carry no attributes, so they return before the filter runs.
                    return tagBuilder.EndTag(Name).Build();
            }

            // Attributes keep their list order; the filter decides which of them are written.
            var filteredAttributes = Attributes.Where(a => attributesFilter(a)).ToList();

            foreach (var attribute in filteredAttributes)
            {
                tagBuilder.AddAttribute(attribute.Name, attribute.Value);
            }

            return tagBuilder.Build();
        }

        public string GetAttributeValue(string attributeName)
        {
            var attribute = GetAttributeByName(attributeName);

            // Returns null, not empty, when no attribute has this name.
            return (!attribute.IsEmpty()) ? attribute.Value : null;
        }

        public string GetAttributeValueOrEmpty(string attributeName)
        {
            return GetAttributeByName(attributeName).GetValueOrEmpty();
        }

        public bool HasAttribute(string attributeName)
        {
            return Attributes.Any(a => a.Name == attributeName);
        }

        public Attribute GetAttributeByName(string name)
        {
            return Attributes.FirstOrDefault(attr => attr.Name == name);
        }

        public void AddBooleanAttribute(string name, bool value = true)
        {
            // Writes "1" or "0", which Attribute.GetBooleanValue reads back as true or false.
            AddAttribute(name, GetBooleanStringValue(value));
        }

        public void AddAttribute(string name, string value)
        {
            // Rejects a null or empty value, and a name already present, before any token is
            // touched.
            ValidateAddedAttribute(name, value);

            // Tokens must already hold at least one token, since the new ones go before the last.
            InsertAttributeTokens(name, value);

            var attribute = new Attribute(name, value);

            Attributes.Add(attribute);
        }

        public void SetBooleanAttribute(string name, bool value = true)
        {
            SetAttribute(name, GetBooleanStringValue(value));
        }

        public void SetAttribute(string name, string value)
        {
            var originalAttribute = GetAttributeByName(name);
            var originalAttributeIndex = GetAttributeIndex(originalAttribute);

            var token = Tokens.FirstOrDefault(t => t.Type == TokenType.AttributeToken && t.Text.Equals(name));
            var tokenIndex = Tokens.IndexOf(token);

            // With no matching name token nothing changes, not even Attributes.
            if (tokenIndex < 0 || tokenIndex >= Tokens.Count)
                return;

            // The first value token at or after the name token is replaced; the type check skips
            // the name token itself.
            for (var i = tokenIndex; i < Tokens.Count; i++)
            {
                var nextToken = Tokens[i];

                if (nextToken.Type != TokenType.AttributeValueToken)
                    continue;

                // Replace the attribute value token with a new one, based on the new data.
                Tokens[i] = new Token(value, TokenType.AttributeValueToken);
                break;
            }

            // The attribute is removed by equality on name and value, then reinserted at its old
            // index so order is kept: for [a=1, b=2], setting a to 3 gives [a=3, b=2]. Unlike
            // AddAttribute, the value is not checked for empty.
            Attributes.Remove(originalAttribute);

            var replacingAttribute = new Attribute(originalAttribute.Name, value);

            Attributes.Insert(originalAttributeIndex, replacingAttribute);
        }

        public void RemoveAttribute(string name)
        {
            var attribute = GetAttributeByName(name);

            var startToken = Tokens.FirstOrDefault(t => t.Type == TokenType.AttributeToken && t.Text.Equals(name));
            var startTokenIndex = Tokens.IndexOf(startToken);

            if (startTokenIndex < 0 || startTokenIndex >= Tokens.Count)
                return;

            // Searches from the name token for the first value token whose text equals the stored
            // value.
            var endTokenIndex = Tokens.FindIndex(startTokenIndex,
                t => t.Type == TokenType.AttributeValueToken && t.Text.Equals(attribute.Value)
                );

            if (endTokenIndex < 0 || endTokenIndex >= Tokens.Count)
                return;

            // Removes from the whitespace before the name to the closing quote after the value,
            // the layout InsertAttributeTokens creates. Example: with whitespace at 2, name at 3,
            // equals at 4, quotes at 5 and 7 and the value at 6, index is 2 and range is 6 - 2 + 2
            // = 6, removing positions 2 to 7.
            var index = startTokenIndex - 1;
            var range = endTokenIndex - index + 2;

            Attributes.Remove(attribute);

            Tokens.RemoveRange(index, range);
        }

        private void InsertAttributeTokens(string name, string value)
        {
            // InsertionIndex is recomputed after each insert, so the six tokens land in order just
            // before the original last token: [A, B, Z] becomes [A, B, space, name, =, quote,
            // value, quote, Z].
            Tokens.Insert(InsertionIndex(), Token.WhiteSpaceToken);
            Tokens.Insert(InsertionIndex(), EntityToken(name, TokenType.AttributeToken));
            Tokens.Insert(InsertionIndex(), Token.EqualsToken);
            Tokens.Insert(InsertionIndex(), Token.QuoteToken);
            Tokens.Insert(InsertionIndex(), EntityToken(value, TokenType.AttributeValueToken));
            Tokens.Insert(InsertionIndex(), Token.QuoteToken);
        }

        private void ValidateAddedAttribute(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(@"Value can not be an empty or null string.", "value");
            }

            if (HasAttribute(name))
            {
                throw new InvalidOperationException(@"Entity already has an attribute named """ + name + @""".");
            }
        }

        private int GetAttributeIndex(Attribute attribute)
        {
            return Attributes.IndexOf(attribute);
        }

        private const string TrueValue = @"1";
        private const string FalseValue = @"0";

        private static string GetBooleanStringValue(bool boolValue)
        {
            return boolValue ? TrueValue : FalseValue;
        }

        private static Token EntityToken(string text, TokenType type)
        {
            return new Token(TokenText(text).ToString(), type);
        }

        private static StringBuilder TokenText(string text)
        {
            return new StringBuilder(text);
        }

        private int InsertionIndex()
        {
            return Tokens.Count - 1;
        }
        #endregion
    }
}
