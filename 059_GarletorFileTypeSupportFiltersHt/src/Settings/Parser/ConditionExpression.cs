using System;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    /// <summary>
    /// The condition of a parser rule on the element's attributes: empty (any element),
    /// <c>@name</c> (the attribute is there) or <c>@name='value'</c> (it has that value, in any case).
    /// </summary>
    public class ConditionExpression
    {
        private static readonly Regex ConditionPattern = new Regex(@"^@([\w:.-]+)(?:\s*=\s*(['""])(.*)\2)?$");

        public ConditionExpression(string conditionPath)
        {
            ConditionPath = conditionPath ?? string.Empty;
        }

        public string ConditionPath { get; }

        public bool IsMatch(Func<string, string> attributeValue)
        {
            var condition = ConditionPath.Trim();
            if (condition.Length == 0)
            {
                return true;
            }

            var match = ConditionPattern.Match(condition);
            if (!match.Success)
            {
                return false;
            }

            var value = attributeValue(match.Groups[1].Value);
            return value != null && (!match.Groups[3].Success || string.Equals(value, match.Groups[3].Value, StringComparison.OrdinalIgnoreCase));
        }
    }
}
