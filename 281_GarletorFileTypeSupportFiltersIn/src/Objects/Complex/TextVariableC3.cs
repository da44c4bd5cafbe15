/*
 * Represents a text variable. A reference belongs to it only when the reference's paragraph part
 * starts with an EnumElement of value e_SPtv and the base rule also agrees. It is then emitted as
 * a variable placeholder built from the header's pnam and TVeq. When written, it produces output
 * only if the writer reports its STof as processed.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
  public class TextVariableC3: ComplexObject
  {
      public TextVariableC3()
      {
      }

      public override bool IsReferencedBy(Reference reference)
      {
          // First() throws on an empty ParagraphPart, so the reference must have at least one
          // part.
          EnumElement enumElement = reference.ParagraphPart.First() as EnumElement;

          if (enumElement == null || enumElement.Value != "e_SPtv")
          {
              return false;
          }

          return base.IsReferencedBy(reference);
      }

      public override void OutputReference(IInxParser parser, Reference reference)
      {
          // The reference is merged with the one after it before the placeholder is built.
          reference.MergeWithNextReference();
          // The name comes from pnam and the value from TVeq; both pass through SepToUnderscore
          // and are shortened with a limit of 25.
          string shortName = StringHelper.ShortenString(StringHelper.SepToUnderscore(StringHelper.AttributeValue(Header, "pnam", true)), 25);

          string longName = StringHelper.ShortenString(StringHelper.SepToUnderscore(StringHelper.AttributeValue(Header, "TVeq", true)), 25);

          string tagContent = string.Format(CultureInfo.InvariantCulture,
                                            "<variable name=\"{0}\" value=\"{1}\">", shortName, longName);

          IPlaceholderTagProperties tag = parser.PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
          // The value is shown when present, otherwise the name. With pnam "Date" and an empty
          // TVeq, the tag shows "Date".
          tag.DisplayText = string.IsNullOrEmpty(longName) ? shortName : longName;
          tag.SegmentationHint = SegmentationHint.IncludeWithText;
          Helper.SetSource(tag, reference.SourceContent);
          parser.Output.InlinePlaceholderTag(tag, false, true);
      }

      public override void Output(IInxWriter writer)
      {

          if (writer.IsAidProcessed(STof))
          {
              base.Output(writer);
          }
      }
  }
}
