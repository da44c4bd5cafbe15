/*
 * Builds the HTML by walking the paragraph's items recursively. GetPlainText picks source or
 * target and wraps the result in a p element, and AppendItem sorts each item by kind and steps
 * into segments, tag pairs and other containers. The only state kept between calls is whether a
 * segment has been written yet, so one instance places one firstText anchor across all the
 * paragraphs it handles.
 */
using System.Text;
using System.Web;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Preview
{
    /// <summary>
    /// Turns a paragraph unit into one HTML line of the preview page: the text escaped, each tag a
    /// span that shows its display text ('med') or its whole markup ('long'), each segment a span
    /// the page can highlight.
    /// </summary>
    public class InternalPreviewTextExtractor
    {
        private readonly ContentRestriction _contentRestriction;
        /// <summary>
        /// Never reset, so only the first segment this instance writes gets the anchor.
        /// </summary>
        private bool _firstTextWritten;

        public InternalPreviewTextExtractor(ContentRestriction contentRestriction)
        {
            _contentRestriction = contentRestriction;
        }

        public string GetPlainText(IParagraphUnit paragraphUnit)
        {
            // Any other restriction, such as a target one, shows the target.
            var paragraph = IsSourceRestriction() ? paragraphUnit.Source : paragraphUnit.Target;
            var html = new StringBuilder("<p>");
            AppendContainer(html, paragraph);
            html.Append("</p>");
            return html.ToString();
        }

        private bool IsSourceRestriction()
        {
            return _contentRestriction == ContentRestriction.Source || _contentRestriction == ContentRestriction.SourceOnly
                || _contentRestriction == ContentRestriction.SourceReadOnly;
        }

        private void AppendContainer(StringBuilder html, IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                AppendItem(html, item);
            }
        }

        private void AppendItem(StringBuilder html, IAbstractMarkupData item)
        {
            // The order of the checks matters: segments and tag pairs are containers too, and
            // would otherwise be caught by the final container check and lose their spans and
            // tags.
            var text = item as IText;
            if (text != null)
            {
                html.Append(HttpUtility.HtmlEncode(text.Properties.Text));
                return;
            }

            var segment = item as ISegment;
            if (segment != null)
            {
                // The same encoded id is used for the span id and the script arguments; for
                // example, id "3" gives id="3" and setActiveStyle('3').
                var id = HttpUtility.HtmlAttributeEncode(segment.Properties.Id.Id);
                html.AppendFormat("<span id=\"{0}\" class=\"normal\" onmouseover=\"setActiveStyle('{0}')\" onmouseout=\"setNormalStyle('{0}')\">", id);
                if (!_firstTextWritten)
                {
                    // The page's onload focuses this anchor.
                    _firstTextWritten = true;
                    html.Append("<a id=\"firstText\" href=\"#\"></a>");
                }
                AppendContainer(html, segment);
                html.Append("</span>");
                return;
            }

            var tagPair = item as ITagPair;
            if (tagPair != null)
            {
                AppendTag(html, tagPair.StartTagProperties);
                AppendContainer(html, tagPair);
                AppendTag(html, tagPair.EndTagProperties);
                return;
            }

            var placeholder = item as IPlaceholderTag;
            if (placeholder != null)
            {
                AppendTag(html, placeholder.Properties);
                return;
            }

            // Other containers add only their children; items of any other kind add nothing.
            var container = item as IAbstractMarkupDataContainer;
            if (container != null)
            {
                AppendContainer(html, container);
            }
        }

        private static void AppendTag(StringBuilder html, IAbstractBasicTagProperties tag)
        {
            // A tag with neither display text nor content writes nothing, for example an end tag
            // whose content and display text are both empty.
            if (tag == null || (string.IsNullOrEmpty(tag.DisplayText) && string.IsNullOrEmpty(tag.TagContent)))
            {
                return;
            }
            // Both forms are always written, and the long one is hidden by its inline style until
            // the page shows it.
            html.AppendFormat("<span class=\"pl\"><span class=\"med\">{0}</span><span class=\"long\" style=\"display:none\">{1}</span></span>",
                HttpUtility.HtmlEncode(tag.DisplayText), HttpUtility.HtmlEncode(tag.TagContent));
        }
    }
}
