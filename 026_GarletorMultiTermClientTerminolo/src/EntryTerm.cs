using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Garletor.MultiTerm.Client.TerminologyProvider;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// Wraps a single term; IsMatch starts true and is only changed by ApplyFilter.
    /// </summary>
    class EntryTerm : IEntryTerm
    {
        private EntryIndex _parentIndex;

        internal string XmlContent { get; private set; }

        public EntryTerm(EntryIndex idx, EntryTermEntity termEntity)
        {
            _parentIndex = idx;

            Value = termEntity.Value;

            Fields = termEntity.Fields != null ? termEntity.Fields.Select(t => (IEntryField)new EntryField(t)).ToList() : null;
            Transactions = termEntity.Transactions != null ? termEntity.Transactions.Select(t => (IEntryTransaction)new EntryTransaction(t)).ToList() : null;

            IsMatch = true;
        }

        public IEntryIndex ParentIndex
        {
            get { return _parentIndex; }
        }

        public IList<IEntryField> Fields { get; set; }

        public IList<IEntryTransaction> Transactions { get; set; }

        public string Value { get; set; }

        public bool IsMatch { get; protected set; }

        public IFilterDefinition MatchedFilter { get; protected set; }

        public bool ApplyFilter(IFilterDefinition filter, IIndex source, IIndex target)
        {
            // The result is cached per filter instance by reference, so passing the same filter
            // again skips both the XML rewrite and the filter evaluation.
            if (ReferenceEquals(filter, MatchedFilter))
            {
                return IsMatch;
            }

            // The reordered, compressed entry XML is built once per term and reused for every
            // later filter, even when the source index changes.
            if (XmlContent == null)
            {
                XmlContent = EntryXmlProcessor.CompressEntryXml(GetContentForOneSourceTerm((Entry)_parentIndex.ParentEntry, source));
            }

            MatchedFilter = filter;
            // Assumes every filter passed in is a FilterDefinition; any other implementation
            // throws InvalidCastException.
            return IsMatch = ((FilterDefinition) filter).Filter(this, source, target);
        }

        /// <summary>
        /// Plugins depend on the source term that matched the search query being the first source term in the entry.
        /// When the source language holds more than one term, the matching term is moved to the front of the source language group.
        /// </summary>
        private String GetContentForOneSourceTerm(Entry entry, IIndex source)
        {
            XmlDocument xdoc = new XmlDocument();
            StringBuilder xpath = new StringBuilder();
            XmlNode sourceTermGroups;
            XmlNode sourceTermNode;
            XmlNodeList nodes;

            xdoc.LoadXml(entry.XmlContent);

            xpath.Append("/conceptGrp/languageGrp[language/@type=");
            xpath.Append(ToXPathLiteral(source.Name));
            xpath.Append("]/termGrp");

            /// Proceed only if the source language does not hold exactly one source term
            nodes = xdoc.SelectNodes(xpath.ToString());
            // With exactly one term group there is nothing to reorder; with zero groups the code
            // goes on, and the later lookups return null.
            if (nodes.Count == 1)
            {
                return entry.XmlContent;
            }

            /// Get the source term whose value equals this term value
            xpath = new StringBuilder();
            xpath.Append("/conceptGrp/languageGrp[language/@type=");
            xpath.Append(ToXPathLiteral(source.Name));
            xpath.Append("]/termGrp[term=");
            xpath.Append(ToXPathLiteral(this.Value));
            xpath.Append("]");
            // If no term group has this exact value, sourceTermNode is null and RemoveChild below
            // throws.
            sourceTermNode = xdoc.SelectSingleNode(xpath.ToString());

            /// Get the source language group
            xpath = new StringBuilder();
            xpath.Append("/conceptGrp/languageGrp[language/@type=");
            xpath.Append(ToXPathLiteral(source.Name));
            xpath.Append("]");
            sourceTermGroups = xdoc.SelectSingleNode(xpath.ToString());
            if (sourceTermGroups == null)
            {
                return entry.XmlContent;
            }

            /// Move the source term whose value is equal to this term value to the front of the source language group
            sourceTermNode = sourceTermGroups.RemoveChild(sourceTermNode);
            // InsertBefore puts the term ahead of FirstChild, which may be the language element
            // rather than another term group.
            sourceTermGroups.InsertBefore(sourceTermNode, sourceTermGroups.FirstChild);

            return xdoc.DocumentElement.OuterXml;
        }

        /// <summary>
        /// Builds an XPath 1.0 string literal, which has no escape syntax. For example, "it's"
        /// becomes "it's" in double quotes, and a value holding both quote kinds is split into a
        /// concat() call.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value == null)
            {
                return "''";
            }

            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }

            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }

            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
    }
}
