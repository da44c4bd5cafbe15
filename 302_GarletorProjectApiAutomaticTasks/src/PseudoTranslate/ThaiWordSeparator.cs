using System.Text.RegularExpressions;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// Thai separates clauses with spaces instead of commas and full stops, so those marks become
    /// spaces.
    /// </summary>
    class ThaiWordSeparator : EasternAsianWordsSeparator
    {
        public override string GetPunctuationDelimiter(Match item, string lastChar)
        {
            // A single comma or full stop is replaced with a space.
            if (item.Value.Length == 1)
            {
                switch (item.Value[0])
                {
                    case ',':
                        return " ";
                    case '.':
                        return " ";
                    default:
                        break;
                }
            }
            return item.Value;
        }

        protected override bool SpaceShouldRemovefterNumber(char charAfterSpace)
        {
            // The space after a number goes when a comma or full stop follows it.
            switch (charAfterSpace)
            {
                case ',':
                case '.':
                    return true;
                default:
                    break;
            }
            return base.SpaceShouldRemovefterNumber(charAfterSpace);
        }
    }
}
