/*
 * Gathers the characters and strings used to read and rebuild header/footer marginal text and to
 * tag its markup: the separator, header/footer element names, field and formatting code letters,
 * and metadata keys and values. Two lists group the recognized field codes and formatting codes.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
  internal static class MarginalsConstants
  {
    #region Generic Markers

    /// <summary>
    /// Starts every code in marginal text. A literal one appears doubled, and
    /// IntermediateContentVisitor collapses each pair back into a single character.
    /// </summary>
    public const char Separator = '&';

    #endregion

    #region Header/Footer Entity Types

    public const string HeaderFooter = "headerFooter";

    /// <summary>
    /// The names below are consts, which are compile-time values, so referring to them before their
    /// declaration still fills this list with all six names.
    /// </summary>
    public static readonly IEnumerable<string> SupportedMarginalEntities = new List<string>
    {
      FirstHeader, FirstFooter, OddHeader, OddFooter, EvenHeader, EvenFooter
    };

    #endregion

    #region MetaData Keys

    public const string MarginalParagraphUnitTypeMetaKey = "MarginalParagraphUnitType";
    public const string MarginalParagraphUnitSectionMetaKey = "MarginalParagraphUnitSection";

    public const string MarginalSectionLeftMetaValue = "Left";
    public const string MarginalSectionCenterMetaValue = "Center";
    public const string MarginalSectionRightMetaValue = "Right";

    #endregion

    #region Header/Footer Markers

    public const string FirstHeader = "firstHeader";
    public const string FirstFooter = "firstFooter";
    public const string OddHeader = "oddHeader";
    public const string OddFooter = "oddFooter";
    public const string EvenHeader = "evenHeader";
    public const string EvenFooter = "evenFooter";

    #endregion

    #region Marginal Directives Markers

    /// <summary>
    /// Field code letters. IntermediateContentVisitor.CodeText maps each one to its placeholder
    /// word; for example, 'P' maps to Page.
    /// </summary>
    public const char PageCode = 'P';
    public const char TotalPagesCode = 'N';
    public const char DateCode = 'D';
    public const char TimeCode = 'T';
    public const char PictureCode = 'G';
    public const char WorkbookFilePathCode = 'Z';
    public const char WorkbookFileNameCode = 'F';
    public const char SheetTabNameCode = 'A';
    #endregion

    #region Marginal Formatting Markers

    /// <summary>
    /// Formatting code letters. IntermediateContentVisitor maps only U, E and S into run
    /// properties; bold and italic there come from the font specifier's style name instead.
    /// </summary>
    public const char BoldFormattingCode = 'B';
    public const char ItalicFormattingCode = 'I';
    public const char UnderlineFormattingCode = 'U';
    public const char DoubleUnderlineFormattingCode = 'E';
    public const char StrikethroughFormattingCode = 'S';
    public const char SuperscriptFormattingCode = 'X';
    public const char SubscriptFormattingCode = 'Y';

    public const char FontSpecifierDelimiter = '"';
    public const char FontColorMarker = 'K';
    public const byte FontColorLength = 6;

    #endregion

    #region Marginal Placeholder MetaKey (Surrogate Codes)

    public const string MarginalPlaceholderCodeMetaKey = "MarginalPlaceholderCode";

    #endregion

    #region Marginal Formatting MetaKey

    public const string MarginalFormattingMetaKey = "MarginalFormatting";

    #endregion

    /// <summary>
    /// Contains the same eight letters as the CodeText keys in IntermediateContentVisitor, whose
    /// lookup throws for any letter it lacks.
    /// </summary>
    public static readonly IReadOnlyCollection<char> RecognizedCodes = new List<char>
    {
      PageCode,
      TotalPagesCode,
      DateCode,
      TimeCode,
      PictureCode,
      WorkbookFilePathCode,
      WorkbookFileNameCode,
      SheetTabNameCode,
    };

    public static readonly IReadOnlyCollection<char> RecognizedFormattingCodes = new List<char>
    {
      BoldFormattingCode,
      ItalicFormattingCode,
      UnderlineFormattingCode,
      DoubleUnderlineFormattingCode,
      StrikethroughFormattingCode,
      SuperscriptFormattingCode,
      SubscriptFormattingCode,
    };
  }
}
