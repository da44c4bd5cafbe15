/*
 * Collects a target URL for each hyperlink destination id and writes it into the matching
 * hyperlink tags during the merge. AddUrlDestination stores either the plain "url" attribute or a
 * mailto address built from to, cc, bcc, subject and body attributes. The constructor registers
 * UpdateUrl with the content merger for HyperlinkUrlDestination tags. During the merge, UpdateUrl
 * looks up the tag's Self id and replaces hURL with the stored value. Destinations must be added
 * before the merge reaches their tags, because lookups happen only then.
 */
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using System.Linq;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    /// <summary>
    /// Updates urls with target content.
    /// </summary>
    public class UrlUpdater
    {
        /// <summary>
        /// The id of matching url destination and their target value.
        /// </summary>
        private IDictionary<string, string> urlDestinations = new Dictionary<string, string>();

        /// <summary>
        /// The writer.
        /// </summary>
        private IInxWriter writer;

        /// <summary>
        /// Initializes a new instance of the <see cref="UrlUpdater" /> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public UrlUpdater(IInxWriter writer)
        {
            this.writer = writer;
            this.writer.ContentMerger.AddContentUpdater(TagsEnum.HyperlinkUrlDestination, this.UpdateUrl);
        }

        /// <summary>
        /// Adds the urlDestination corresponding to the current hyperlink URL tag.
        /// </summary>
        /// <param name="urlDestinationId">The urlDestination id.</param>
        /// <param name="tagContent">Content of the tag to parse.</param>
        public void AddUrlDestination(string urlDestinationId, string tagContent)
        {
            // A "url" attribute wins; the mailto branch is tried only when it is absent, and a
            // destination with neither is not stored, so its tag is later written unchanged.
            var value = StringHelper.AttributeValue(tagContent, "url", false);
            if (value != null)
            {
                // Dictionary.Add throws ArgumentException if the same destination id is added
                // twice.
                this.urlDestinations.Add(urlDestinationId, StringHelper.UnderscoreToSep(value));
            }
            else
            {
                var type = StringHelper.AttributeValue(tagContent, "type", false);
                if (type != null && type == "mailto") // mailto type
                {
                    // The whole attribute list is read so that every attribute named to, cc or bcc
                    // can be merged.
                    var attributes = StringHelper.AttributeValues(tagContent).ToList();
                    var to = StringHelper.TextToXmlTags(GetMergedAdresses(attributes, "to"));
                    var cc = StringHelper.TextToXmlTags(GetMergedAdresses(attributes, "cc"));
                    var bcc = StringHelper.TextToXmlTags(GetMergedAdresses(attributes, "bcc"));
                    var subject = StringHelper.AttributeValue(tagContent, "subject", true);
                    var body = StringHelper.AttributeValue(tagContent, "body", true);

                    var sb = new StringBuilder();
                    // Fields go in a fixed order: the to list right after "mailto:", then subject,
                    // cc, bcc and body, e.g. to a@x and b@x with subject Hi give
                    // "mailto:a@x,b@x?subject=Hi".
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}", "mailto:", to != null ? StringHelper.UnderscoreToSep(to) : string.Empty);
                    AppendValueIfNotEmpty(sb, subject, "subject", true);
                    AppendValueIfNotEmpty(sb, cc, "cc");
                    AppendValueIfNotEmpty(sb, bcc, "bcc");
                    AppendValueIfNotEmpty(sb, body, "body", true);

                    this.urlDestinations.Add(urlDestinationId, sb.ToString());
                }
            }
        }

        private static void AppendValueIfNotEmpty(StringBuilder stringBuilder, string value, string key, bool convertToUtf = false)
        {
            // Null or empty values add nothing, so a missing field leaves no "key=" behind.
            if (!string.IsNullOrEmpty(value))
            {
                if (convertToUtf)
                {
                    value = SpecSymbolManager.ConvertToUtf8(value);
                }

                // The prefix depends only on whether a '?' is already in the builder.
                var prefix = DeterminePrefix(stringBuilder);
                // Example: the first field gets "?", and later ones get "&amp;", e.g.
                // "?subject=Hi&amp;cc=c@x".
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}={2}", prefix, key, StringHelper.UnderscoreToSep(value));
            }
        }

        private static string DeterminePrefix(StringBuilder stringBuilder)
        {
            var result = string.Empty;
            var questionMarkExists = false;
            // Scans the whole builder backwards and stops at the first '?' found.
            for (var i = stringBuilder.Length - 1; i >= 0; i--)
            {
                if (stringBuilder[i] == '?')
                {
                    questionMarkExists = true;
                    break;
                }
            }

            if (questionMarkExists)
            {
                // The ampersand is written XML-escaped because the result ends up in an XML
                // attribute value.
                result = "&amp;";
            }
            else
            {
                result = "?";
            }

            return result;
        }

        /// <summary>
        /// Joins, with commas, the values of all attributes whose key equals prefix, e.g. two "to"
        /// attributes a@x and b@x give "a@x,b@x"; with no match the result is an empty string.
        /// </summary>
        private static string GetMergedAdresses(System.Collections.Generic.IEnumerable<KeyValuePair<string, string>> attributes, string prefix)
        {
            var res = string.Empty;
            foreach (var attribute in attributes.Where(a => a.Key == prefix))
            {
                res = res + attribute.Value + ",";
            }

            if (string.IsNullOrEmpty(res))
            {
                return res;
            }

            // Drops the comma added after the last value.
            return res.Substring(0, res.Length - 1);
        }

        /// <summary>
        /// Updates a url with the target value.
        /// </summary>
        /// <param name="parser">The parser.</param>
        private void UpdateUrl(ITagParser parser)
        {
            // The updater writes the tag itself, so the merger does not write the parsed text
            // again.
            var updatedContent = this.GetUpdatedUrl(parser.ParsedText);
            this.writer.Write(updatedContent);
        }

        /// <summary>
        /// Gets the updated target url.
        /// </summary>
        /// <param name="originalUrlContent">Content of the original URL.</param>
        /// <returns>Target url.</returns>
        private string GetUpdatedUrl(string originalUrlContent)
        {
            var id = StringHelper.AttributeValue(originalUrlContent, "Self", true);
            string targetUrl;
            // Ids with no stored destination keep their source content; stored values get the "c_"
            // prefix in hURL.
            return this.urlDestinations.TryGetValue(id, out targetUrl)
                    ? StringHelper.ChangeAttributeValue(originalUrlContent, "hURL", "c_" + targetUrl)
                    : originalUrlContent;
        }
    }
}
