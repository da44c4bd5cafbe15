/*
 * Entity is one parsed markup item: a start, end or empty tag, text or whitespace. It keeps its
 * data twice. The Tokens list holds the exact text pieces, and the Attributes list holds the
 * parsed name/value pairs. Each attribute change (add, set, remove, rename) edits both lists so
 * that joining the tokens still gives the current markup. ToString joins the tokens and also sets
 * IsWrittenIntoTarget. ToFilteredTagContent rebuilds a tag from Name and Attributes alone,
 * ignoring the tokens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// The debugger display calls ToTagContent, which sets IsWrittenIntoTarget as a side effect.
    /// </summary>
    [DebuggerDisplay("{Name} EntityType={EntityType} Tokens=[{ToTagContent()}]")]
    internal class Entity : IMessage
    {
        /// <summary>
        /// All strings start empty rather than null, so name comparisons and string building work
        /// on an entity that has not been filled in.
        /// </summary>
        public Entity()
        {
            Attributes = new List<Attribute>();
            Tokens = new List<Token>();

            Name = string.Empty;
            LocalName = string.Empty;
            NamespacePrefix = string.Empty;

            Value = string.Empty;
        }

        /// <summary>
        /// We will use this property to find entities in the list based on the position.
        /// </summary>
        public int Position { get; set; }

        //Used when writing unchanged entities to the target
        public bool IsWrittenIntoTarget { get; set; }

        public List<Attribute> Attributes { get; private set; }
        public string Name { get; set; }
        public string LocalName { get; set; }
        public string NamespacePrefix { get; set; }
        /// <summary>
        /// The Is... helpers below only compare this value, so their results depend on EntityType
        /// being set correctly.
        /// </summary>
        public EntityType EntityType { get; set; }
        public List<Token> Tokens { get; set; }
        public string Value { get; set; }

        public bool IsTextOrWhitespace()
        {
            return EntityType == EntityType.Text || EntityType == EntityType.Whitespace;
        }

        public bool IsStartOrEmptyTag()
        {
            return EntityType == EntityType.StartTag || EntityType == EntityType.EmptyTag;
        }

        public bool IsEndOrEmptyTag()
        {
            return EntityType == EntityType.EndTag || EntityType == EntityType.EmptyTag;
        }

        public bool IsStartTag()
        {
            return EntityType == EntityType.StartTag;
        }

        public bool IsEndTag()
        {
            return EntityType == EntityType.EndTag;
        }

        public bool IsEmptyTag()
        {
            return EntityType == EntityType.EmptyTag;
        }

        public bool IsTag()
        {
            // Empty tags count as tags through IsStartOrEmptyTag, so any entity that is not text,
            // whitespace or another non-tag type returns true.
            return IsStartOrEmptyTag() || IsEndTag();
        }

        /// <summary>
        /// Tokens and Attributes become new lists holding the same elements. Adding or removing
        /// tokens or attributes on the clone leaves the original's lists unchanged.
        /// </summary>
        public Entity Clone()
        {
            return new Entity
                       {
                           Name = Name,
                           LocalName = LocalName,
                           NamespacePrefix = NamespacePrefix,
                           Position = Position,
                           IsWrittenIntoTarget = IsWrittenIntoTarget,
                           EntityType = EntityType,
                           Value = Value,
                           Tokens = Tokens.ToList(),
                           Attributes = Attributes.ToList()
                       };
        }

        /// <summary>
        /// The tag is rebuilt from Name and the Attributes list, not from Tokens. Original spacing
        /// and quoting are not reproduced, and attributes appear in list order.
        /// </summary>
        public string ToFilteredTagContent(Predicate<Attribute> attributesFilter)
        {
            var xmlTagBuilder = new XmlTagBuilder();

            switch(EntityType)
            {
                case EntityType.StartTag:
                    xmlTagBuilder.StartTag(Name);
                    break;
                case EntityType.EmptyTag:
                    xmlTagBuilder.EmptyTag(Name);
                    break;
                // An end tag returns at once, so the attribute filter is never applied to it.
                case EntityType.EndTag:
                    return xmlTagBuilder.EndTag(Name).Build();
                // Text, whitespace and other types start no tag in the builder, but their
                // attributes still go through the filter below.
                default: 
                    break;
            }

            // Only attributes for which the predicate returns true are kept. A predicate that
            // always returns false gives a bare tag.
            List<Attribute> filteredAttributes = Attributes.Where(a => attributesFilter.Invoke(a)).ToList();
            foreach(var attribute in filteredAttributes)
            {
                xmlTagBuilder.AddAttribute(attribute.Name, attribute.Value);
            }

            return xmlTagBuilder.Build();
        }

        public string GetAttributeValue(string attributeName)
        {
            var attribute = GetAttributeByName(attributeName);

            // Returns null, rather than an empty string, when the looked-up attribute reports
            // IsEmpty.
            return attribute.IsEmpty() ? null : attribute.Value;
        }

        public string GetAttributeValueOrEmpty(string attributeName)
        {
            return GetAttributeByName(attributeName).GetValueOrEmpty();
        }

        public string GetAttributeValueOrEmptyByLocalName(string attributeName)
        {
            return GetAttributeByLocalName(attributeName).GetValueOrEmpty();
        }

        /// <summary>
        /// Names are compared exactly, including the namespace prefix, so "w:val" and "val" are
        /// different attributes.
        /// </summary>
        public bool HasAttribute(string attributeName)
        {
            return Attributes.Any(a => a.Name == attributeName);
        }

        public bool HasAttributeWithLocalName(string attributeLocalName)
        {
            return Attributes.Any(a => a.LocalNameIs(attributeLocalName));
        }

        public Attribute GetAttributeByName(string name)
        {
            // Only the first match is returned if the list holds duplicates.
            return Attributes.FirstOrDefault(attr => attr.Name == name);
        }

        public Attribute GetAttributeByLocalName(string localName)
        {
            return Attributes.FirstOrDefault(attr => attr.LocalNameIs(localName));
        }

        /// <summary>
        /// Writes the value as "1" or "0"; AddBooleanAttribute writes "true" or "false".
        /// </summary>
        public void AddNumericBooleanAttribute(string name, bool value = true)
        {
            AddAttribute(name, GetNumericBooleanStringValue(value));
        }

        public void AddBooleanAttribute(string name, bool value = true)
        {
            AddAttribute(name, GetBooleanStringValue(value));
        }

        /// <summary>
        /// The value must be non-empty and the name new, or ValidateAddedAttribute throws before
        /// any token is inserted. Tokens are inserted before the Attributes entry is added, so both
        /// lists end in the same order.
        /// </summary>
        public void AddAttribute(string name, string value)
        {
            ValidateAddedAttribute(name, value);

            //No need to update the offsets when we extend the entity's tokens because the new tokens are placed at the end of the tag
            InsertAttributeTokens(name, value);

            var attribute = new Attribute(name, value);

            Attributes.Add(attribute);
        }

        /// <summary>
        /// Decided by the full name. An attribute with the same local name but another prefix is
        /// added, not replaced.
        /// </summary>
        public void AddOrSetAttribute(string name, string value)
        {
            if(HasAttribute(name))
            {
                SetAttribute(name, value);
            }
            else
            {
                AddAttribute(name, value);
            }
        }

        public void AddOrSetNumericBooleanAttribute(string name, bool value = true)
        {
            if(HasAttribute(name))
            {
                SetNumericBooleanAttribute(name, value);
            }
            else
            {
                AddNumericBooleanAttribute(name, value);
            }
        }

        public void SetNumericBooleanAttribute(string name, bool value = true)
        {
            SetAttribute(name, GetNumericBooleanStringValue(value));
        }

        public void SetBooleanAttribute(string name, bool value)
        {
            SetAttribute(name, GetBooleanStringValue(value));
        }

        public void SetAttribute(string name, string value)
        {
            //This version of SetAttribute uses attribute name as the key
            Attribute attr = GetAttributeByName(name);
            SetAttribute(name, value, attr);
        }

        /// <summary>
        /// The attribute's stored full name is passed on, so the token search below matches the tag
        /// text exactly.
        /// </summary>
        public void SetAttributeByLocalName(string name, string value)
        {
            //This version of SetAttribute uses attribute local name as the key
            Attribute attr = GetAttributeByLocalName(name);
            SetAttribute(attr.Name, value, attr);
        }

        /// <summary>
        /// The Attributes index is read before the removal, so the replacement goes back into the
        /// same slot. Nothing changes in either list when no attribute token with this exact
        /// ordinal name exists.
        /// </summary>
        private void SetAttribute(string name, string value, Attribute attribute)
        {
            int attributePosition = GetAttributeIndex(attribute);

            //Get the attribute token
            Token attributeToken = Tokens.FirstOrDefault(t => t.Type == TokenType.AttributeToken && t.Text.Equals(name, StringComparison.Ordinal));
            int attributeIndex = Tokens.IndexOf(attributeToken);

            if(attributeIndex >= 0 && attributeIndex < Tokens.Count)
            {
                //Look for the first attribute value token (only the first!!!) after the clean attr token
                for(int i = attributeIndex; i < Tokens.Count; i++)
                {
                    if(Tokens[i].Type == TokenType.AttributeValueToken)
                    {
                        //Replace the token
                        Tokens[i] = new Token (value, TokenType.AttributeValueToken);    
                        break;
                    }   
                }

                //Replace the attribute from the attributes collection
                Attributes.Remove(attribute);
                var att = new Attribute(attribute.Name, value);
                Attributes.Insert(attributePosition, att);
            }
        }

        /// <summary>
        /// The value token is matched by text, and only tokens from the attribute token onward are
        /// searched, so an identical value earlier in the tag is not picked.
        /// </summary>
        public void RemoveAttribute(string name)
        {
            //Get the attribute
            Attribute attr = GetAttributeByName(name);

            //Get the attribute token
            Token attributeToken = Tokens.FirstOrDefault(t => t.Type == TokenType.AttributeToken && t.Text.Equals(name, StringComparison.Ordinal));
            int attributeIndex = Tokens.IndexOf(attributeToken);

            if (attributeIndex >= 0 && attributeIndex < Tokens.Count)
            {
                //Look for the first attribute value token (only the first!!!) after the clean attr token 
                int attributeValueIndex = Tokens.FindIndex(attributeIndex, t => t.Type == TokenType.AttributeValueToken && t.Text.Equals(attr.Value, StringComparison.Ordinal));

                if(attributeValueIndex >= 0 && attributeValueIndex < Tokens.Count)
                {
                    //"<somename aaaaa=\"1234\">"
                    //   x      x     x   x  x
                    //   |      |     |   |  |
                    //   |      |     |   |  attributeValueIndex
                    //   |      |     |   |_ quote token
                    //   |      |     |_____ equals token
                    //   |      |___________ attribute token
                    //   |__________________ whitespace token
                    
                    int tokenPosition = attributeIndex - 1; 
                    // Spans from the whitespace before the name to the closing quote after the
                    // value. With whitespace at 1, name at 2 and value at 5, tokenPosition is 1
                    // and count is 5 - 1 + 2 = 6, removing tokens 1 through 6.
                    int count = attributeValueIndex - tokenPosition + 2;
                    
                    //Remove the attribute from the attributes collection
                    Attributes.Remove(attr);
                    Tokens.RemoveRange(tokenPosition, count);
                }
            }
        }

        public bool LocalNameIs(string expectedValue)
        {
            return LocalName == expectedValue;
        }

        /// <summary>
        /// Only Name and the first TagToken change; LocalName and NamespacePrefix keep their old
        /// values. The method needs a TagToken in Tokens, because the indexer is used with the
        /// found index.
        /// </summary>
        public void ChangeName(string newName)
        {
            Name = newName;

            //Update tokens
            Token tagToken = Tokens.FirstOrDefault(t => t.Type == TokenType.TagToken);
            int tagIndex = Tokens.IndexOf(tagToken);
            tagToken = new Token(newName, TokenType.TagToken);
            Tokens[tagIndex] = tagToken;
        }

        public override string ToString()
        {
            return ToTagContent();
        }

        #region Private Methods

        /// <summary>
        /// Joins the token texts in order. Every call, including ToString, marks the entity as
        /// written into the target.
        /// </summary>
        private string ToTagContent()
        {
            if(Tokens == null)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            Tokens.ForEach(t => sb.Append(t.Text));

            IsWrittenIntoTarget = true;

            return sb.ToString();
        }

        /// <summary>
        /// Each insert reads InsertionIndex again, so every token lands just before the tag's final
        /// token, after the one inserted before it. With [&lt;, tag, &gt;], the whitespace goes to
        /// index 2, the name to 3, and so on. The final token stays last.
        /// </summary>
        private void InsertAttributeTokens(string name, string value)
        {
            //Insert tokens in required order
            Tokens.Insert(InsertionIndex(), Token.WhiteSpaceToken);
            Tokens.Insert(InsertionIndex(), EntityToken(name, TokenType.AttributeToken));
            Tokens.Insert(InsertionIndex(), Token.EqualsToken);
            Tokens.Insert(InsertionIndex(), Token.QuoteToken);
            Tokens.Insert(InsertionIndex(), EntityToken(value, TokenType.AttributeValueToken));
            Tokens.Insert(InsertionIndex(), Token.QuoteToken);
        }

        private void ValidateAddedAttribute(string name, string value)
        {
            if(string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("Value can not be an empty or null string.", nameof(value));
            }

            if(HasAttribute(name))
            {
                throw new InvalidOperationException("Entity already has an attribute named \"" + name + "\".");
            }
        }

        private int GetAttributeIndex(Attribute attribute)
        {
            return Attributes.IndexOf(attribute);
        }

        private static string GetNumericBooleanStringValue(bool boolValue)
        {
            return boolValue ? "1" : "0";
        }

        private static string GetBooleanStringValue(bool boolValue)
        {
            return boolValue ? "true" : "false";
        }

        private static Token EntityToken(string text, TokenType type)
        {
            return new Token(TokenText(text).ToString(), type);
        }

        private static StringBuilder TokenText(string text)
        {
            return new StringBuilder(text);
        }

        /// <summary>
        /// Requires at least one token. With an empty list this returns -1, and List.Insert throws.
        /// </summary>
        private int InsertionIndex()
        {
            return Tokens.Count - 1;
        }

        #endregion
    }
}
