using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers
{
    /// <summary>
    /// AbstractItem is an abstract class.<br/>
    /// This class can be used as an interface for all other items which are not containers
    /// itself e.g. Note, CommentAnchor, CharStyle. Think of it as tagging those items with this
    /// interface
    /// </summary>
    internal abstract class AbstractItem : AbstractContainer
    {
        #region ResourceProperties
        /// <summary>
        /// Applied character style of this item
        /// </summary>
        public string AppliedCharacterStyle { get; set; }

        /// <summary>
        /// The tag content of this item
        /// </summary>
        public string TagContent { get; set; }

        /// <summary>
        /// Character style of this item
        /// i.e. containing font, size, color, etc
        /// </summary>
        public AbstractCharStyle CharStyle { get; set; }

        /// <summary>
        /// Container for the inner CF properties (those that will be generated
        /// during MappingVisitor. These will not be shown to the user and only stored
        /// so filter can still generate it during the re-assembly
        /// Inner CF Properties means those CF tag properties located before the content i.e.
        /// the properties that requires enclosing CF Tags
        /// e.g. {{{{ content }}}}
        /// property will contain: {{{{
        /// </summary>
        public IList<FrameworkProperties> EndCFTagProperties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is hidden text
        /// </summary>
        /// <value><c>true</c> if this instance is hidden text; otherwise, <c>false</c>.</value>
        public bool IsHidden { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Extracts text under the underlying nodes of the given node
        /// </summary>
        /// <param name="curNav">the navigator containing the node</param>
        /// <returns>string document structure containing only "&gt;Content&lt;" nodes content</returns>
        protected static string GetTextContentFromCurrentNavigator(XPathNavigator curNav)
        {
            var builder = new StringBuilder();
            // Selects every Content descendant at any depth and joins their text in document order
            // with no separator; no Content nodes gives an empty string.
            var iter = curNav.Select(".//Content");

            foreach (var i in iter)
            {
                builder.Append(i);
            }
            return builder.ToString();
        }

        public override void SetContext(string contextName, AbstractResource value)
        {
            // Only the "CharStyle" context is handled; other names are ignored, and a value that
            // is not an AbstractCharStyle sets CharStyle to null.
            if (contextName.Equals("CharStyle"))
            {
                CharStyle = value as AbstractCharStyle;
            }
        }

        /// <summary>
        /// Returns the clone of current CharStyle
        /// </summary>
        /// <returns></returns>
        public AbstractCharStyle GetCharacterStyleClone()
        {
            if (CharStyle == null)
            {
                return null;
            }

            // A copy is returned, so callers can modify it without affecting this item.
            return (CharStyle)CharStyle.Clone();
        }

        /// <summary>
        /// Handler before inner mapping of this container is done
        /// </summary>
        public override void Preprocess(IVisitable resource, IVisitor visitor)
        {
            // Without a character style of its own, the item reuses the end tag properties
            // supplied by the resource; otherwise the style merges and creates the CF tags for
            // this item.
            if (CharStyle == null)
            {
                EndCFTagProperties = resource.GetFormattingEndTagProperties();
            }
            else // has CF properties
            {
                CharStyle.MergeAndCreateCFTags(resource, this);
            }
        }

        /// <summary>
        /// Updates the Character style of this instance by 
        /// the parent's character style
        /// </summary>
        public virtual void GetDefaultCharStyleFromParent()
        {
            // A parent that is not an AbstractItem, or has no style, leaves the current CharStyle
            // unchanged rather than clearing it.
            AbstractItem abstractParent = Parent as AbstractItem;
            if (abstractParent == null || abstractParent.CharStyle == null)
            {
                return;
            }

            // Cloned so later changes to this item's style do not alter the parent's style.
            CharStyle = (CharStyle)abstractParent.CharStyle.Clone();
        }

        /// <summary>
        /// Sets the current item as hidden.
        /// A check of the charstyle or parent must be performed.
        /// If item does not contain Vanish key in the charstyle, check if parent
        /// is hidden, since hidden attribute is propagated
        /// </summary>
        public virtual void SetCurrentAsHidden()
        {
            // When hidden text is being extracted, IsHidden is never set here, so items stay
            // visible to translation.
            if (ExtractHiddenText)
            {
                return;
            }

            // An explicit Vanish key in the item's own style wins over the parent; any value other
            // than "True" keeps the item visible and stops inheritance from the parent.
            if (CharStyle != null && CharStyle.FormattingStyle != null && CharStyle.FormattingStyle.ContainsKey("Vanish"))
            {
                if (CharStyle.FormattingStyle["Vanish"].Equals("True"))
                {
                    IsHidden = true;
                }
                return;
            }

            // inherit hidden text to children as well
            AbstractItem absParent = Parent as AbstractItem;
            if (absParent != null)
            {
                IsHidden = absParent.IsHidden;
            }
        }

        /// <returns>true if latest style is same as current style; otherwise false</returns>
        public virtual bool HasStyleFromParent(AbstractDocumentCollection document)
        {
            // The last style is fetched before the null check, so the document is consulted even
            // when the result is false.
            var globalStyle = document.GetLastStyle();

            if (CharStyle == null)
            {
                return false;
            }

            return CharStyle.isSameStyle(globalStyle);
        }
        #endregion
    }
}
