using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A spread of the document, or a master spread: its package part and the page items on it.
    /// </summary>
    public abstract class ASpread : AItemContainer
    {
        protected ASpread(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>The part's path in the package, from the document map.</summary>
        public string Src { get; set; }

        /// <summary>The path of the part read, in the extracted package.</summary>
        public string SpreadPath { get; set; }

        /// <summary>Whether the document's text runs from right to left, so a row of items is read from the right.</summary>
        public bool IsTextRightToLeft { get; set; }

        public ArrayList PageItems { get; set; }

        /// <summary>
        /// The document map's entry gives the part's path; the part's own element its Self.
        /// </summary>
        public override void SetAttribute(XPathNavigator curNav)
        {
            var src = curNav.GetAttribute("src", string.Empty);
            if (!string.IsNullOrEmpty(src))
            {
                Src = src;
                return;
            }
            base.SetAttribute(curNav);
        }

        /// <summary>
        /// The page items in reading order: row by row from the top, in a row from the left (from the right where the
        /// text runs from right to left). A group stands where its topmost text frame stands.
        /// </summary>
        protected IEnumerable<APageItemContainer> OrderPageItems()
        {
            var items = (PageItems ?? new ArrayList()).OfType<APageItemContainer>().ToList();
            foreach (var group in items.OfType<CGroup>())
            {
                group.UpdateGroupCoords();
            }
            var comparison = new Comparison();
            IComparer<APageItemContainer> comparer = IsTextRightToLeft
                ? new APageItemRtlAxisComparer(comparison)
                : new APageItemLtrAxisComparer(comparison);
            return items.OrderBy(item => item, comparer);
        }
    }
}
