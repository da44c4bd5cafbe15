/*
 * Escapes the contents of quoted literals in an XPath selector, so <, >, &, ' and " inside them
 * become entity names wrapped in markers, while text outside quotes is copied unchanged.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities
{
    public static class XpathEntitiesConvertor
    {
        public static string ForwardEntityConversionInXpathSelector(string parserRuleXPathSelector)
        {
            StringBuilder resultBuilder = new StringBuilder();

            // Each match is a quote, the shortest run of text, then the next ' or "; for
            // //a[@b='x<y'] the match is 'x<y'.
            MatchCollection matches = Regex.Matches(parserRuleXPathSelector, @"(?'delimiter''|"")(?'text'.*?)('|"")");

            // With no quoted literal there is nothing to escape.
            if (matches.Count == 0)
            {
                return parserRuleXPathSelector;
            }

            int matchIndex = 0;
            for (int index = 0; index < parserRuleXPathSelector.Length; index++)
            {               
                // On reaching the start of the next match, the literal is rebuilt with its opening
                // quote written at both ends and its text escaped, giving 'x, the lt marker, y'.
                if (index == matches[matchIndex].Index)
                {
                    Match match = matches[matchIndex];
                    resultBuilder.Append(match.Groups["delimiter"]);
                    resultBuilder.Append(Escape(match.Groups["text"].Value));
                    resultBuilder.Append(match.Groups["delimiter"]);

                    // Skips the rest of the match, and the loop's own increment then moves past
                    // its last char.
                    index += (match.Length - 1);

                    // The index stays on the last match once it is reached, and since that match's
                    // start is then behind the loop, no further match fires.
                    matchIndex = (matchIndex < (matches.Count - 1) ? matchIndex + 1 : matchIndex);
                }
                else
                {
                    resultBuilder.Append(parserRuleXPathSelector[index]);
                }
            }

            return resultBuilder.ToString();
        }

        private static string Escape(string input)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                switch (c)
                {
                    case '<':
                        sb.Append("[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[lt]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]");
                        break;
                    case '>':
                        sb.Append("[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[gt]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]");
                        break;
                    case '&':
                        sb.Append("[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[amp]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]");
                        break;
                    case '\'':
                        sb.Append("[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[apos]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]");
                        break;
                    case '\"':
                        sb.Append("[[SDLfbe39420-dba3-4bbd-9781-c6ae1d5cdfba[quot]GARLETOR7bc4aa25-ebcd-44f1-b6eb-20353d5daad2]]");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }
    }
}
