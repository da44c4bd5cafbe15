/*
 * Gives inline placeholder tags a readable text equivalent taken from the `text` attribute of
 * `<text ...>` tags or the `value` attribute of `<field ...>` tags. Empty `<field/>` tags and
 * `<nts ...>` tags are instead kept with the surrounding text during segmentation.
 */
using System;
using System.IO;
using System.Xml;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RTF
{
    class WordPlaceholderTextEquivalentSetter : AbstractNativeExtractionContentProcessor
    {
        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            if (tagInfo.TagContent.StartsWith("<text "))
            {
                string result = ParseAttribute(tagInfo.TagContent, "text", "text");

                // A missing or empty attribute leaves any existing text equivalent unchanged.
                if (!string.IsNullOrEmpty(result))
                {
                    tagInfo.TextEquivalent = result;
                }
            }
            else if (tagInfo.TagContent.StartsWith("<field "))
            {
                string result = ParseAttribute(tagInfo.TagContent, "field", "value");

                if (!string.IsNullOrEmpty(result))
                {
                    tagInfo.TextEquivalent = result;
                }
            }
            else if (tagInfo.TagContent.StartsWith("<field/>"))
            {
                tagInfo.SegmentationHint = SegmentationHint.IncludeWithText;
            }
            else if (tagInfo.TagContent.StartsWith("<nts "))
            {
                tagInfo.SegmentationHint = SegmentationHint.IncludeWithText;
            }

            // Runs for every tag, whether or not it was changed, so later processing still sees
            // it.
            base.InlinePlaceholderTag(tagInfo);
        }

        /// <summary>
        /// Returns null if the element is not found, the attribute is absent, or the reader throws
        /// on malformed content.
        /// </summary>
        private string ParseAttribute(string tagContent, string elementName, string attributeName)
        {
            try
            {
                using (var xmlReader = XmlReader.Create(new StringReader(tagContent)))
                {
                    // Stops on the first matching start element, so `<field value="x">` yields
                    // "x".
                    if (!xmlReader.ReadToFollowing(elementName))
                        return null;

                    return xmlReader.GetAttribute(attributeName);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
