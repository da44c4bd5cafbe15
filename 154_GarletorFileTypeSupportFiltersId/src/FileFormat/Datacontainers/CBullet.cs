/*
 * Holds the text of a bullet or numbering marker read from XML. SetAttribute walks the node's
 * children, joins the Content values and the char name attributes, and stores the result through
 * DisplayText. That setter also recomputes OnlyContainDefault. Visitors reach the item through
 * Accept, and GetTextContent returns the same text.
 */
using System;
using System.Text;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CBullet : AItemContainer
    {
        public CBullet(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public bool OnlyContainDefault { get; set; }

        private string _displayText;
        public string DisplayText
        {
            get
            {
                return _displayText;
            }
            set
            {
                _displayText = value;
                // The flag is recomputed on every assignment, so it cannot go stale when the text
                // changes.
                OnlyContainDefault = CheckIfOnlyDefaulBullet(_displayText);
            }
        }
        public override void Accept(IVisitor visitor)
        {
            visitor.VisitBullet(this);
        }

        public override string GetTextContent()
        {
            return DisplayText;
        }

        public override void SetAttribute(XPathNavigator curNav)
        {
            StringBuilder sb = new StringBuilder();
            if (curNav.HasChildren)
            {
                // This moves the passed navigator itself onto the first child and leaves it on the
                // last sibling, so the caller's navigator ends up elsewhere.
                curNav.MoveToFirstChild();

                do
                {
                    if (curNav.Name.Equals("Content", StringComparison.OrdinalIgnoreCase))
                    {
                        sb.Append(curNav.Value);
                    }
                    if (curNav.Name.Equals("char", StringComparison.OrdinalIgnoreCase))
                    {
                        sb.Append(curNav.GetAttribute("name", String.Empty));
                    }
                } while (curNav.MoveToNext());
            }

            // Children other than Content and char add nothing, and a node without children gives
            // an empty DisplayText.
            DisplayText = sb.ToString();
        }
        
        public override string GetContextInfo()
        {
            return "BF";
        }

        private static bool CheckIfOnlyDefaulBullet(string BulletNumberText)
        {
            // Returns true for null, empty or exactly "^t" under an ordinal comparison; for
            // example, "^t1" gives false.
            if (!(string.IsNullOrEmpty(BulletNumberText) || string.Equals(("^t"), (BulletNumberText), StringComparison.Ordinal)))
            {
                return false;
            }
            return true;
        }
    }
}
