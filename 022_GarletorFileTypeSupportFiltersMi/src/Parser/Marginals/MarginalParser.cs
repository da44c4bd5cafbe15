using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
    /// <summary>
    /// Reads a header or footer into its left, center and right sections (&amp;L, &amp;C and
    /// &amp;R start them; what comes before any of them is in the center) and each section into
    /// its elements.
    /// </summary>
    internal class MarginalParser
    {
        private readonly MarginalContentParser _marginalContentParser;

        public MarginalParser(MarginalContentParser marginalContentParser)
        {
            _marginalContentParser = marginalContentParser;
        }

        public Marginal Parse(string rawContent)
        {
            var sections = new[] { new StringBuilder(), new StringBuilder(), new StringBuilder() };
            var current = 1;
            var index = 0;
            while (index < (rawContent ?? string.Empty).Length)
            {
                var character = rawContent[index];
                if (character == MarginalsConstants.Separator && index + 1 < rawContent.Length)
                {
                    var next = rawContent[index + 1];
                    var section = next == 'L' ? 0 : next == 'C' ? 1 : next == 'R' ? 2 : -1;
                    if (section >= 0)
                    {
                        current = section;
                        index += 2;
                        continue;
                    }

                    // Any other code (an escaped ampersand among them) stays in the section whole.
                    sections[current].Append(character).Append(next);
                    index += 2;
                    continue;
                }

                sections[current].Append(character);
                index++;
            }

            return new Marginal(ParseSection(sections[0]), ParseSection(sections[1]), ParseSection(sections[2]));
        }

        private MarginalContent ParseSection(StringBuilder rawSection)
        {
            return rawSection.Length == 0 ? MarginalContent.Empty : _marginalContentParser.Parse(rawSection.ToString());
        }
    }
}
