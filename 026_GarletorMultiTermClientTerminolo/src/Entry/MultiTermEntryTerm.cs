/*
 * Represents one term of an entry and decides whether it passes a filter, caching the result per
 * filter. It also keeps a compacted copy of the entry XML that starts with this term. On first
 * use, ApplyFilter builds that XML from the parent entry through GetContentForOneSourceTerm and
 * EntryXmlProcessor.CompressEntryXml, then hands the term to the filter's Filter method.
 */
using System.Linq;
using System.Text;
using System.Xml;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    internal class MultiTermEntryTerm : EntryTerm
    {
        internal string XmlContent { get; private set; }
        public bool IsMatch { get; protected set; }
        public IFilterDefinition MatchedFilter { get; protected set; }

        public MultiTermEntryTerm(MultiTermEntryLanguage idx, EntryTermEntity termEntity)
        {
            this.ParentLanguage = idx;
            this.Value = termEntity.Value;
            this.Fields = termEntity.Fields?.Select(t => new MultiTermEntryField(t) as EntryField)?.ToList();
            this.Transactions = termEntity.Transactions?.Select(t => Converter.ConvertTransactions(t))?.ToList();
            // IsMatch starts true. Before any filter is applied, and when ApplyFilter is first
            // called with a null filter (which equals the unset MatchedFilter), the term counts as
            // a match.
            this.IsMatch = true;
        }

        public bool ApplyFilter(IFilterDefinition filter, ILanguage source, ILanguage target)
        {
            // The cache is checked by reference: calling again with the same filter object returns
            // the stored result without running the filter again.
            if (filter == this.MatchedFilter)
            {
                return this.IsMatch;
            }
            // Built only once, using the source language of the first call; later calls with
            // another source reuse it.
            if (this.XmlContent == null)
            {
                this.XmlContent = EntryXmlProcessor.CompressEntryXml(this.GetContentForOneSourceTerm((MultiTermEntry)this.ParentLanguage.ParentEntry, source));
            }
            this.MatchedFilter = filter;
            // The filter must be a MultiTermFilterDefinition, otherwise this cast throws.
            this.IsMatch = ((MultiTermFilterDefinition)filter).Filter(this, source, target);
            return this.IsMatch;
        }

        private string GetContentForOneSourceTerm(MultiTermEntry entry, ILanguage source)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(entry.XmlContent);
            StringBuilder stringBuilder = new StringBuilder("/conceptGrp/languageGrp[language/@type=");
            stringBuilder.Append(ToXPathLiteral(source.Name));
            stringBuilder.Append("]/termGrp");
            XmlNodeList xmlNodeList = xmlDocument.SelectNodes(stringBuilder.ToString());
            // With exactly one term in the source language there is nothing to reorder, so the
            // entry XML is returned as loaded.
            if (xmlNodeList != null && xmlNodeList.Count == 1)
            {
                return entry.XmlContent;
            }
            stringBuilder = new StringBuilder("/conceptGrp/languageGrp[language/@type=");
            stringBuilder.Append(ToXPathLiteral(source.Name));
            stringBuilder.Append("]/termGrp[term=");
            stringBuilder.Append(ToXPathLiteral(this.Value));
            stringBuilder.Append("]");
            XmlNode termGroupNode = xmlDocument.SelectSingleNode(stringBuilder.ToString());
            stringBuilder = new StringBuilder("/conceptGrp/languageGrp[language/@type=");
            stringBuilder.Append(ToXPathLiteral(source.Name));
            stringBuilder.Append("]");
            XmlNode languageGroupNode = xmlDocument.SelectSingleNode(stringBuilder.ToString());
            // If the source language exists but this term's value has no matching termGrp, termGroupNode
            // is null and RemoveChild throws.
            if (languageGroupNode != null)
            {
                // Moves this term's termGrp to the very front of languageGrp. For term B, the
                // children [language, termGrp A, termGrp B] become [termGrp B, language, termGrp
                // A].
                XmlNode newChild = languageGroupNode.RemoveChild(termGroupNode);
                languageGroupNode.InsertBefore(newChild, languageGroupNode.FirstChild);
            }
            if (xmlDocument.DocumentElement != null)
            {
                return xmlDocument.DocumentElement.OuterXml;
            }
            return string.Empty;
        }

        /// <summary>
        /// XPath 1.0 string literals have no escape character, so the quote style is chosen to
        /// avoid the content. O'Brien becomes "O'Brien", and a'b"c becomes concat('a', "'", 'b"c').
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
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }
    }
}
