using System.Globalization;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An item placed on a spread (text frame, rectangle, group, ...): where it stands, the story a text frame shows,
    /// and the tag it is shown with.
    /// </summary>
    public abstract class APageItemContainer : AItemContainer
    {
        protected APageItemContainer(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        /// <summary>Where the item's first anchor point stands on the spread.</summary>
        public double XCordinate { get; set; }

        public double YCordinate { get; set; }

        /// <summary>The Self of the story the item shows (text frames, text paths), else null.</summary>
        public string ParentStory { get; set; }

        public bool HasHyperlinkDestination => !string.IsNullOrEmpty(HyperlinkId);

        /// <summary>The Self of the hyperlink destination the item is.</summary>
        public string HyperlinkId { get; set; }

        /// <summary>
        /// Takes the story shown and the place: the item's transform moved by its first anchor point.
        /// </summary>
        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            var parentStory = curNav.GetAttribute("ParentStory", string.Empty);
            if (!string.IsNullOrEmpty(parentStory))
            {
                ParentStory = parentStory;
            }
            var transform = curNav.GetAttribute("ItemTransform", string.Empty);
            if (string.IsNullOrEmpty(transform))
            {
                return;
            }
            var anchor = curNav.SelectSingleNode("Properties/PathGeometry/GeometryPathType/PathPointArray/PathPointType/@Anchor");
            var point = SpreadHelper.GetPageItemCoordinates(transform, anchor?.Value ?? string.Empty);
            XCordinate = point.X;
            YCordinate = point.Y;
        }

        public override string GetStartTagContent()
        {
            return string.Format(CultureInfo.InvariantCulture, "<{0} id=\"{1}\">", GetPageItemType(), Id);
        }

        public override string GetEndTagContent()
        {
            return string.Format(CultureInfo.InvariantCulture, "</{0}>", GetPageItemType());
        }

        public override string GetDisplayText()
        {
            return GetPageItemType();
        }

        /// <summary>The kind of page item, named in its tags.</summary>
        protected abstract string GetPageItemType();
    }
}
