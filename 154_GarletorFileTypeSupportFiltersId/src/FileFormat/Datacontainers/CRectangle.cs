/*
 * Rectangle page item, dispatched to visitors as a generic page item with the type string
 * "rectangle". It overrides the property attributes so that only a hyperlink destination id, when
 * one is present, is reported under the key "HypDestId".
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Model class to store information about a rectangle
    /// </summary>
    internal sealed class CRectangle : APageItemContainer
    {
        public CRectangle(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitPageItem(this);
        }

        public override IDictionary<string, string> GetPropertiesAttributes()
        {
            // Each call builds a new dictionary, so callers may change it freely. It is empty when
            // the rectangle has no hyperlink destination.
            Dictionary<string, string> propDictionary = new Dictionary<string, string>();
            if (this.HasHyperlinkDestination)
            {
                propDictionary.Add("HypDestId", HyperlinkId);
            }
            return propDictionary;

        }

        protected override string GetPageItemType()
        {
            return "rectangle";
        }
    }
}
