/*
 * Keeps a footnote's own node-part table and points the root resource at it. Build visitors are
 * routed to a footnote-specific visit, while other visitors take the base path. It also supplies
 * the attributes that describe the footnote, and asks its parent for the file path.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Basic;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    /// <summary>
    /// Represents a footnote item within a document.
    /// </summary>
    internal class Footnote : AbstractFootnote
    {
        #region c'tor
        /// <summary>
        /// Initializes a new instance of the <see cref="Footnote"/> class.
        /// </summary>
        public Footnote()
        {
            // Each footnote starts with its own empty table. SetCurrentNodePartTable later assigns
            // this same dictionary to the root, so the root then works on this footnote's table.
            NodePartTable = new Dictionary<string, string>();
        }
        #endregion

        #region Implementation of AbstractFootnote
        internal override void SetCurrentNodePartTable(AbstractResource root)
        {
            root.NodePartTable = NodePartTable;
        }

        #endregion

        #region Overrides of AbstractItemReference
        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
        public override void Accept(IVisitor visitor)
        {
            // Only a build visitor gets VisitFootnote. The return keeps base.Accept from also
            // running for it.
            if (visitor.Type == VisitorType.BuildVisitor)
            {
                visitor.VisitFootnote(this);
                return;
            }

            base.Accept(visitor);
        }

        public override IDictionary<string, string> GetPropertiesAttributes()
        {
            var footnoteAttributes = new Dictionary<string, string> { { "NoParagraph", "Yes" } };
            // Without a unique id, only NoParagraph=Yes is returned. Id and itemtype are added
            // only after uniqueid, and only when they are non-empty. For example, UniqueId "u1",
            // empty Id and ItemType "x" give NoParagraph, uniqueid and itemtype.
            if (string.IsNullOrEmpty(UniqueId))
            {
                return footnoteAttributes;
            }

            footnoteAttributes.Add("uniqueid", UniqueId);
            if (!string.IsNullOrEmpty(Id))
            {
                footnoteAttributes.Add("id", Id);
            }
            if (!string.IsNullOrEmpty(ItemType))
            {
                footnoteAttributes.Add("itemtype", ItemType);
            }
            return footnoteAttributes;
        }
        public override string GetAttributeValueByName(string attributeName)
        {
            // FileRelativePath is taken from the parent when one exists. Any other name, or a
            // missing parent, falls through to the base lookup.
            if (attributeName.Equals("FileRelativePath") && Parent != null)
            {
                return Parent.GetAttributeValueByName(attributeName);
            }
            return base.GetAttributeValueByName(attributeName);
        }
        #endregion
    }
}
