using System.Collections;
using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An item that holds items (<see cref="Items"/>): it keeps its element's start tag and is written back as that
    /// tag, its items and its end tag.
    /// </summary>
    public abstract class AItemContainer : AItem
    {
        protected AItemContainer(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public ArrayList Items { get; set; }

        /// <summary>The start tag of the element around the item's own, where it is written back inside one.</summary>
        public string ParentNodeOpenTag { get; set; }

        public virtual IList GetItems()
        {
            return Items;
        }

        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            TagContent = XPathProcessor.GetCurrentTagText(curNav);
        }

        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            if (TagContent == null)
            {
                GetChildXML(resource, writer);
                return;
            }
            writer.Write(TagContent);
            if (TagContent.EndsWith("/>", System.StringComparison.Ordinal))
            {
                return;
            }
            GetChildXML(resource, writer);
            writer.Write("</" + ElementName + ">");
        }

        /// <summary>
        /// Writes the items, each as it writes itself.
        /// </summary>
        public void GetChildXML(IVisitable resource, StreamWriter writer)
        {
            var items = GetItems();
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                (item as AResource)?.GetXML(resource, writer);
            }
        }

        /// <summary>
        /// The story the object belongs to: itself or the nearest story above it; null outside stories.
        /// </summary>
        public static CStory GetStory(AResource resource)
        {
            for (var current = resource; current != null; current = current.Parent)
            {
                if (current is CStory story)
                {
                    return story;
                }
            }
            return null;
        }
    }
}
