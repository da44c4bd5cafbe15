/*
 * Holds a header or footer split into left, center and right sections, and builds a raw marginal
 * string from three section strings. Each non-empty section is written as the separator, its
 * marker letter and its text, in left, center, right order. Null or empty sections are skipped;
 * for example, left "A" and right "B" give "&LA&RB".
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
  /// <summary>
  /// Represents marginal contents split into 3 sections (Left, Center, Right).
  /// </summary>
  internal class Marginal
  {
    private const char LeftMarker = 'L';
    private const char CenterMarker = 'C';
    private const char RightMarker = 'R';

    private readonly MarginalContent _leftSection;
    private readonly MarginalContent _centerSection;
    private readonly MarginalContent _rightSection;

    public MarginalContent LeftSection => _leftSection;
    public MarginalContent CenterSection => _centerSection;
    public MarginalContent RightSection => _rightSection;

    public Marginal(MarginalContent leftSection, MarginalContent centerSection, MarginalContent rightSection)
    {
      _leftSection = leftSection;
      _centerSection = centerSection;
      _rightSection = rightSection;
    }

    /// <summary>
    /// Returns an empty string when all three sections are null or empty.
    /// </summary>
    public static string GetRawContentWithSections(string leftSection, string centerSection, string rightSection)
    {
      var rawContentBuilder = new StringBuilder();

      AppendSectionToRawContent(leftSection, LeftMarker, rawContentBuilder);
      AppendSectionToRawContent(centerSection, CenterMarker, rawContentBuilder);
      AppendSectionToRawContent(rightSection, RightMarker, rawContentBuilder);

      return rawContentBuilder.ToString();
    }

    private static void AppendSectionToRawContent(string sectionContent, char sectionMarker, StringBuilder rawContentBuilder)
    {
      if (!string.IsNullOrEmpty(sectionContent))
      {
        rawContentBuilder.AppendFormat("{0}{1}{2}", MarginalsConstants.Separator, sectionMarker, sectionContent);
      }
    }
  }
}
