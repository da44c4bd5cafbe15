/*
 * Holds a paragraph's property XML as a navigator and renders it, keeping a bidi child in step
 * with the target text direction. SetAttribute or UpdatePropertyNode supplies the node, falling
 * back to an empty pPr element. ApplySetting must run before GetXml or UpdatePropertyNode, since
 * both read the stored settings. Merge routes character styles into an owned CharStyle, and
 * ExtractAndMerge resolves the style chain and then reapplies the owning item's run properties.
 */
using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using System.Diagnostics;
using System.Xml.XPath;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    class ParaStyle : AbstractParaStyle
    {
        private XPathNavigator propertyNode;
        private Settings _Settings;
        public override void Merge(IVisitable resource)
        {
            // Character styles are handled here; anything else, including null, goes to the base
            // Merge.
            var st = resource as CharStyle;
            if (st != null)
            {
                // The child CharStyle is created on first use with this as its Parent, so later
                // merges accumulate into the same instance.
                if (CharStyle == null)
                {
                    CharStyle = new CharStyle();
                    CharStyle.Parent = this;
                }
                CharStyle.Merge(st);
            }
            else
            {
                base.Merge(resource);
            }
        }

        public override void ApplySetting(Settings settings)
        {
            _Settings = settings;
        }

        /// <summary>
        /// provide the complete xml
        /// </summary>
        /// <returns>string representing the xml</returns>
        public override string GetXml(IVisitable resource)
        {
            // Without a node from SetAttribute, an empty pPr element is used, so the output is
            // never empty.
            if (propertyNode == null)
            {
                propertyNode = Util.GetNav("<w:pPr/>", false);
            }
            // When ContentRestriction is "Source", the bidi child is left as found; otherwise it
            // is added or removed to match the target direction.
            if (!_Settings.ContentRestriction.Equals("Source"))
                UpDateChildForBiDi(propertyNode, "bidi");
            return propertyNode.OuterXml.RemoveExtraNamespaces();
        }

        internal override void SetAttribute(object node, AbstractResource root, bool isAnExtractProcess)
        {
            propertyNode = GetNavigator(node);
        }

        public void UpdatePropertyNode()
        {
            if (propertyNode == null)
            {
                propertyNode = Util.GetNav("<w:pPr/>", false);
            }
            UpDateChildForBiDi(propertyNode, "bidi");
        }

        public string PropertyNode
        {
            [DebuggerStepThrough]
            get
            {
                return propertyNode == null ? string.Empty : propertyNode.OuterXml.RemoveExtraNamespaces();
            }
        }

        /// <summary>
        /// if the target language is right-to-left then the paragraph property must get the bidi element.
        /// </summary>
        private void UpDateChildForBiDi(XPathNavigator pPrNav, string childName)
        {
            // MoveToChild moves the navigator onto the child when found. Each branch brings it
            // back to the pPr node, MoveToParent explicitly and DeleteSelf by leaving it on the
            // parent, so callers still hold the property node.
            if (pPrNav.MoveToChild(childName, pPrNav.NamespaceURI))
            {
                if (_Settings.TargetIsRightToLeft)
                {
                    pPrNav.MoveToParent();
                }
                else
                {
                    pPrNav.DeleteSelf();
                }
            }
            else if (_Settings.TargetIsRightToLeft)
            {
                Util.AddBidiToPprNode(pPrNav);
            }
        }

        public void ExtractAndMerge()
        {
			// Run properties on the item two levels up are cloned before resolution. They are
			// merged in only after ResolveStyle, so they are applied last.
			AbstractItem item = Parent.Parent as AbstractItem;
			AbstractCharStyle paraRunStyle = null;
			if (item != null && item.CharStyle != null)
				paraRunStyle = (CharStyle)item.CharStyle.Clone();
            // if there is a rootNode
            DocumentCollection docCollection = (DocumentCollection)GetRoot();
            // Without a document collection there is no style table to resolve against, so nothing
            // changes.
            if (docCollection == null)
            {
                return;
            }
            // A null or empty BasedOn defaults to Normal before resolving.
            if (string.IsNullOrEmpty(BasedOn))
            {
                BasedOn = "Normal";
            }
            ResolveStyle(docCollection.StyleCollection);
            if (paraRunStyle != null)
				CharStyle.Merge(paraRunStyle);
        }
    }
}
