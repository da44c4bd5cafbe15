/*
 * Builds the standard set of Word quick tags: formatting and highlight tag pairs that wrap text in
 * cf tags, two hyphen placeholders and three quote text pairs, followed by the default bidi tags.
 * BuildStandardQuickTags is the entry point; it makes a new builder and calls
 * CreateStandardQuickTags, which assembles an array through the inherited Create helpers and then
 * walks it in order. During that walk, the first markup item of each quick tag, when it is an
 * IAbstractTag, gets an IsQuickTag flag. For command ids listed in DocumentQuickTagMetaData it
 * also gets a WordprocessingML run-property key and element. The dictionary is static and
 * readonly, so every builder reads the same table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
  /// <summary>
  /// Each tag comes from an inherited Create helper. CreateDefaultTagPair and
  /// CreateDefaultPlaceholder take a QuickTagDefaultId, while CreateTagPair and CreateTextPair take
  /// an explicit command id string, display text, description and icon resource. The class declares
  /// no instance fields of its own.
  /// </summary>
  internal class QuickTagBuilder : AbstractQuickTagBuilder
  {
    #region Members

    /// <summary>
    /// Passed with each icon resource name as the assembly that holds it; every icon name used
    /// below begins with this same text as its namespace prefix.
    /// </summary>
    private const string FiltersResourceAssemblyName = "Garletor.FileTypeSupport.Filters.Resources";
    /// <summary>
    /// Display name given to every cf tag pair built here, so all of them appear under the one
    /// short tag name whatever formatting they carry.
    /// </summary>
    private const string ContentFormattingDisplayName = "cf";
    /// <summary>
    /// Composite format for a cf start tag; {0} receives the attribute text, which must bring its
    /// own leading space, since none sits between "cf" and {0}. For example, Bold fills it with the
    /// AcceptedFormattingTypes pattern for Bold formatted with "True", and the result is inserted
    /// straight after "&lt;cf".
    /// </summary>
    private const string ContentFormattingStartTag = "<cf{0}>";
    /// <summary>
    /// Shared end tag with no attributes, so every cf pair closes the same way regardless of what
    /// its start tag set.
    /// </summary>
    private const string ContentFormattingEndTag = "</cf>";

    #region Document QuickTag MetaData

    /// <summary>
    /// Metadata key whose value is set to Boolean.TrueString, "True", on the first markup item of
    /// each quick tag that starts with an IAbstractTag. It is public, so other code can look for
    /// the same key.
    /// </summary>
    public const string IsQuickTagKey = "IsQuickTagMetaData";

    // Key is the QuickTag's CommandId and value is the Key-Value pair to set on the IAbstractTag.TagProperties
    private static readonly Dictionary<string, KeyValuePair<string, string>> DocumentQuickTagMetaData =
      new Dictionary<string, KeyValuePair<string, string>>
        {
          {"Bold", new KeyValuePair<string, string>("w:b", "<w:b/>")},
          {"Italic", new KeyValuePair<string, string>("w:i", "<w:i/>")},
          {"Underline", new KeyValuePair<string, string>("w:u", "<w:u w:val=\"single\"/>")},
          {"Documents.Strike", new KeyValuePair<string, string>("w:strike", "<w:strike/>")},
          {"Subscript", new KeyValuePair<string, string>("w:vertAlign", "<w:vertAlign w:val=\"subscript\"/>")},
          {"Superscript", new KeyValuePair<string, string>("w:vertAlign", "<w:vertAlign w:val=\"superscript\"/>")},
          {"SmallCaps", new KeyValuePair<string, string>("w:smallCaps", "<w:smallCaps/>")},
          {
            "Documents.HighlightColor", new KeyValuePair<string, string>(
              "w:highlight", "<w:highlight w:val=\"yellow\"/>")
          },
          {"Documents.NoBold", new KeyValuePair<string, string>("w:b", "<w:b w:val=\"false\"/>")},
          {"Documents.NoItalic", new KeyValuePair<string, string>("w:i", "<w:i w:val=\"false\"/>")},
          {
            "Documents.NoUnderlining", new KeyValuePair<string, string>(
              "w:u", "<w:u w:val=\"none\"/>")
          },
          {
            "Documents.NoStrike", new KeyValuePair<string, string>(
              "w:strike", "<w:strike w:val=\"false\"/>")
          },
          {
            "Documents.NoSubscript",
            new KeyValuePair<string, string>("w:vertAlign", "<w:vertAlign w:val=\"normal\"/>")
          },
          {
            "Documents.NoSuperscript",
            new KeyValuePair<string, string>("w:vertAlign", "<w:vertAlign w:val=\"normal\"/>")
          },
          {
            "Documents.NoSmallCaps", new KeyValuePair<string, string>(
              "w:smallCaps", "<w:smallCaps w:val=\"false\"/>")
          },
          {
            "Documents.NoHighlightColor", new KeyValuePair<string, string>(
              "w:highlight", "<w:highlight w:val=\"auto\"/>")
          },
          {
            "NonBreakingHyphen", new KeyValuePair<string, string>(
              "w:noBreakHyphen", "<w:noBreakHyphen/>")
          },
          {
            "OptionalHyphen", new KeyValuePair<string, string>(
              "w:softHyphen", "<w:softHyphen/>")
          }
        };

    #endregion

    #endregion

    /// <summary>
    /// Each call creates a new builder and a new list, so a caller may add to or remove from the
    /// result without affecting what later calls return.
    /// </summary>
    public static IList<IQuickTag> BuildStandardQuickTags()
    {
      // No state survives between calls apart from the static dictionary, which is only read.
      var quickTagBuilder = new QuickTagBuilder();
      return quickTagBuilder.CreateStandardQuickTags();
    }

    private IList<IQuickTag> CreateStandardQuickTags()
    {
      // Each cf pair wraps text in ContentFormattingStartTag and ContentFormattingEndTag. Bold,
      // Italic, Underline and SmallCaps fill their AcceptedFormattingTypes pattern with "True",
      // Strike with "single", and Subscript and Superscript with their SuperSub value. The No
      // variants fill it with "False" and pass the matching off formatting. NoSubscript and
      // NoSuperscript instead build " {0}={1}" themselves, giving <cf X=False> with X the SuperSub
      // value, and both carry TextPosition Normal. Highlight passes Color.Yellow.Name, which is
      // "Yellow", and its off form passes "auto" with a default BackgroundColor.
      var quickTags = new[]
                      {
                        CreateDefaultTagPair(QuickTagDefaultId.Bold, 
                                             String.Format(ContentFormattingStartTag, 
                                                           String.Format(FormattingConstants.AcceptedFormattingTypes[Bold.Name], 
                                                                         Boolean.TrueString)), 
                                             ContentFormattingEndTag,
                                             ContentFormattingDisplayName),
                        CreateDefaultTagPair(QuickTagDefaultId.Italic, 
                                             String.Format(ContentFormattingStartTag, 
                                                           String.Format(FormattingConstants.AcceptedFormattingTypes[Italic.Name], 
                                                                         Boolean.TrueString)), 
                                             ContentFormattingEndTag,
                                             ContentFormattingDisplayName),
                        CreateDefaultTagPair(QuickTagDefaultId.Underline, 
                                             String.Format(ContentFormattingStartTag, 
                                                           String.Format(FormattingConstants.AcceptedFormattingTypes[Underline.Name], 
                                                                         Boolean.TrueString)), 
                                             ContentFormattingEndTag,
                                             ContentFormattingDisplayName),
                        CreateTagPair("Documents.Strike", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes[Strikethrough.Name], 
                                                                  "single")), 
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.Strike, 
                                      StringResources.StrikeDescription,
                                      FiltersResourceAssemblyName,
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagStrike.ico",
                                      false,
                                      CreateFormatting(new Strikethrough(true)),
                                      true,
                                      false,
                                      false),
                        CreateDefaultTagPair(QuickTagDefaultId.Subscript, 
                                             String.Format(ContentFormattingStartTag, 
                                                           String.Format(FormattingConstants.AcceptedFormattingTypes[TextPosition.Name], 
                                                                         TextPosition.SuperSub.Subscript)), 
                                             ContentFormattingEndTag,
                                             ContentFormattingDisplayName),
                        CreateDefaultTagPair(QuickTagDefaultId.Superscript, 
                                             String.Format(ContentFormattingStartTag, 
                                                           String.Format(FormattingConstants.AcceptedFormattingTypes[TextPosition.Name], 
                                                                         TextPosition.SuperSub.Superscript)), 
                                             ContentFormattingEndTag,
                                             ContentFormattingDisplayName),
                        CreateDefaultTagPair(QuickTagDefaultId.SmallCaps, 
                                             String.Format(ContentFormattingStartTag,
                                                           String.Format(FormattingConstants.AcceptedFormattingTypes["smallCaps"], 
                                                                         Boolean.TrueString)),
                                             ContentFormattingEndTag,
                                             ContentFormattingDisplayName),
                        CreateDefaultPlaceholder(QuickTagDefaultId.NonBreakingHyphen, 
                                                 "<char name=\"nonbreakhyphen\"/>", 
                                                 "‑",
                                                 false,
                                                 false),
                        CreateDefaultPlaceholder(QuickTagDefaultId.OptionalHyphen, 
                                                 "<char name=\"softbreakhyphen\"/>", 
                                                 "¬",
                                                 false,
                                                 true),
                        CreateTagPair("Documents.NoBold", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes[Bold.Name], 
                                                                  Boolean.FalseString)), 
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoBoldName, 
                                      StringResources.NoBoldDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagNoBold.ico",
                                      false,
                                      CreateFormatting(new Bold(false)),
                                      true,
                                      false,
                                      false),
                        CreateTagPair("Documents.NoItalic", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes[Italic.Name], 
                                                                  Boolean.FalseString)), 
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoItalicsName, 
                                      StringResources.NoItalicsDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagNoItalic.ico",
                                      false,
                                      CreateFormatting(new Italic(false)),
                                      true,
                                      false,
                                      false),
                        CreateTagPair("Documents.NoUnderlining", 
                                      String.Format(ContentFormattingStartTag,
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes[Underline.Name], 
                                                                  Boolean.FalseString)),
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoUnderlineName, 
                                      StringResources.NoUnderlineDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagNoUnderline.ico",
                                      false,
                                      CreateFormatting(new Underline(false)),
                                      true,
                                      false,
                                      false),
                        CreateTagPair("Documents.NoStrike", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes[Strikethrough.Name],
                                                                  Boolean.FalseString)), 
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoStrikeName, 
                                      StringResources.NoStrikeDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagNoStrike.ico",
                                      false,
                                      CreateFormatting(new Strikethrough(false)),
                                      true,
                                      false,
                                      false),
                        CreateTagPair("Documents.NoSubscript", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(" {0}={1}", 
                                                                  TextPosition.SuperSub.Subscript, 
                                                                  Boolean.FalseString)),
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoSubscriptName, 
                                      StringResources.NoSubscriptDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSubscript.ico",
                                      false,
                                      CreateFormatting(new TextPosition(TextPosition.SuperSub.Normal)),
                                      true,
                                      false,
                                      false),
                        CreateTagPair("Documents.NoSuperscript", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(" {0}={1}", 
                                                                  TextPosition.SuperSub.Superscript, 
                                                                  Boolean.FalseString)),
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoSuperscriptName, 
                                      StringResources.NoSuperscriptDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSuperscript.ico",
                                      false,
                                      CreateFormatting(new TextPosition(TextPosition.SuperSub.Normal)),
                                      true,
                                      false,
                                      false),
                        CreateTagPair("Documents.NoSmallCaps", 
                                      String.Format(ContentFormattingStartTag,
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes["smallCaps"],
                                                                  Boolean.FalseString)),
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoSmallCapsName, 
                                      StringResources.NoSmallCapsDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico",
                                      false,
                                      CreateFormatting(new UnknownFormatting("smallCaps", Boolean.FalseString)),
                                      true,
                                      false,
                                      false),
                        // Quotes
                        CreateTextPair("Custom5", 
                                       "„ “", 
                                       StringResources.GermanQuotesDescription,
                                       "„",
                                       "“",
                                       "„ “",
                                       FiltersResourceAssemblyName, 
                                       "Garletor.FileTypeSupport.Filters.Resources.quickTagSpanishQuotes.ico"),
                        CreateTextPair("Custom6", 
                                       "“ ”", 
                                       StringResources.EnglishStraightQuotesDescription,
                                       "“",
                                       "”",
                                       "“ ”",
                                       FiltersResourceAssemblyName, 
                                       "Garletor.FileTypeSupport.Filters.Resources.quickTagDoubleQuotes.ico"),
                        CreateTextPair("Custom7", 
                                       "«\u00a0»", 
                                       StringResources.FrenchQuotesDescription,
                                       "«\u00a0",
                                       "\u00a0»",
                                       "«\u00a0»",
                                       FiltersResourceAssemblyName, 
                                       "Garletor.FileTypeSupport.Filters.Resources.quickTagFrenchQuotes.ico"),
                        // Word highlight colour
                        CreateTagPair("Documents.HighlightColor", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes[BackgroundColor.Name],
                                                                  Color.Yellow.Name)),
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.HighlightColorName, 
                                      StringResources.HighlightColorDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagShadow.ico",
                                      false,
                                      CreateFormatting(new BackgroundColor(Color.Yellow)),
                                      true,
                                      false,
                                      false),
                        CreateTagPair("Documents.NoHighlightColor", 
                                      String.Format(ContentFormattingStartTag, 
                                                    String.Format(FormattingConstants.AcceptedFormattingTypes[BackgroundColor.Name], 
                                                                  "auto")),
                                      ContentFormattingEndTag,
                                      ContentFormattingDisplayName,
                                      StringResources.NoHighlightColorName, 
                                      StringResources.NoHighlightColorDescription, 
                                      FiltersResourceAssemblyName, 
                                      "Garletor.FileTypeSupport.Filters.Resources.quickTagNoShadow.ico",
                                      false,
                                      CreateFormatting(new BackgroundColor()),
                                      true,
                                      false,
                                      false)
                      };

      // Filled in array order; a tag that gets no metadata is still added, so the list always
      // holds every array entry.
      IList<IQuickTag> quickTagList = new List<IQuickTag>();

      // Set the appropriate meta-data on the QuickTag's start tag
      foreach (var quickTag in quickTags)
      {
        // FirstOrDefault yields null when the markup content is empty, and the as cast yields null
        // when the first item is not an IAbstractTag; in either case no metadata is set, but the
        // tag is still added below.
        var firstMarkupDatum = quickTag.MarkupDataContent.FirstOrDefault() as IAbstractTag;
        if(firstMarkupDatum != null)
        {
          // Every tag reaching this line gets the flag, whether or not its command id appears in
          // the dictionary.
          firstMarkupDatum.TagProperties.SetMetaData(IsQuickTagKey, Boolean.TrueString);

          // The lookup is by CommandId. The Custom5 to Custom7 quote ids are not keys, so those
          // tags get only the flag. The default pairs match only when the CommandId set by
          // CreateDefaultTagPair equals a key such as "Bold".
          if(DocumentQuickTagMetaData.ContainsKey(quickTag.CommandId))
          {
            // For example, "Documents.NoBold" yields the key "w:b" and the value <w:b
            // w:val="false"/>, the WordprocessingML element that turns bold off for a run.
            var metaData = DocumentQuickTagMetaData[quickTag.CommandId];
            // The pair's Key becomes the metadata key and its Value the metadata value.
            // NoSubscript and NoSuperscript both store w:vertAlign with val normal, so their
            // metadata is identical. Subscript and Superscript share the key w:vertAlign but with
            // different values.
            firstMarkupDatum.TagProperties.SetMetaData(metaData.Key, metaData.Value);
          }
        }
        // Added outside the null check, so tags whose first item is not a tag still appear in the
        // result.
        quickTagList.Add(quickTag);
      }

      // Add the default bidi quick tags
      CreateDefaultBidiQuickTags().ToList().ForEach(quickTagList.Add);

      // The default bidi tags from CreateDefaultBidiQuickTags come after all the standard tags and
      // were added after the loop, so this method gives them neither the IsQuickTag flag nor
      // dictionary metadata.
      return quickTagList;
    }
  }
}
