/*
 * Holds a bookmark's name and hyperlink destination, both read from attributes of the tag content.
 * When a reference to the bookmark is met in parsed text, the bookmark is emitted as an inline
 * placeholder tag.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
  public class Bookmark
  {
      public string Name { get; private set; }

      public string HyperlinkDestination { get; private set; }

      public Bookmark(string tagContent)
        {
          //pnam="Bisection~ Method~2">
          Name = StringHelper.AttributeValue(tagContent, "pnam", true);
          //hlds="Цикл до встяване на условие  (DU_WHILE_LOOP)"                
          HyperlinkDestination = StringHelper.AttributeValue(tagContent, "hlds", true);
        }

      internal void OutputReference(IInxParser parser, Reference reference)
      {
          // The name is shortened with a limit of 25, and every "~sep~" in it becomes "_", so
          // "A~sep~B" gives name="A_B". HyperlinkDestination is not written into the tag content.
          string tagContent = string.Format(CultureInfo.InvariantCulture, "{0} name=\"{1}\">", "<bookmark", StringHelper.ShortenString(Name, 25).Replace("~sep~", "_"));

          IPlaceholderTagProperties ph = parser.PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
          ph.DisplayText = "bookmark";
          // The reference's source content is attached to the placeholder before it is output.
          Helper.SetSource(ph, reference.SourceContent);
          ph.SegmentationHint = SegmentationHint.IncludeWithText;
          parser.Output.InlinePlaceholderTag(ph, true, false);
      }
  }
}
