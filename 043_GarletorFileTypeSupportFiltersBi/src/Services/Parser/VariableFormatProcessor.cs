/*
 * Turns a MIF format definition string into text and placeholder tags, which are appended to a
 * markup container in source order. Each public entry point first splits out ASCII escapes, and
 * each escape becomes a placeholder of its own. It then unescapes every remaining piece and splits
 * it with a regex: each match becomes a placeholder, and the text between matches becomes plain
 * text. The entry points differ only in the pattern they use and, for auto-number definitions, in
 * the handling of a leading two-character prefix.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    internal class VariableFormatProcessor
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public VariableFormatProcessor(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Affixes keep only angle-bracket elements as placeholders; each piece is unescaped before
        /// it reaches CreatePlaceholderForVariablePatternOnly.
        /// </summary>
        public void CreatePlaceholderForElementAffix(string input, IAbstractMarkupDataContainer markupContainer)
        {
            CreatePlaceholderForAsciiEscapes(input, markupContainer, x => 
                CreatePlaceholderForVariablePatternOnly(x.UnescapeFromMif(), markupContainer));
        }

        /// <summary>
        /// When this is called directly, no escape splitting or unescaping happens, and the input
        /// is scanned as it is.
        /// </summary>
        public void CreatePlaceholderForVariablePatternOnly(string input, IAbstractMarkupDataContainer markupContainer)
        {
            CreatePlaceholderForPattern(input, markupContainer, "(<.*?>)");
        }

        public void CreatePlaceholderForAutoNumberDefinitions(string input, IAbstractMarkupDataContainer markupContainer)
        {
            //special case for AutoNumberDefinitions, a two character prefix ending in ':' becomes a placeholder
            if (input.Length >= 2 && input[1] == ':')
            {
                // For "a:<n+>", the placeholder "a:" is added and "<n+>" is processed below. The
                // rest is matched for angle-bracket elements, a backslash followed by t, or the
                // bullet character.
                var code = input.Substring(0, 2);

                markupContainer.Add(CreateTextPlaceholder(code, code));
                input = input.Substring(2);
            }
            //end special case

            CreatePlaceholderForAsciiEscapes(input, markupContainer, y =>
                CreatePlaceholderForPattern(y.UnescapeFromMif(), markupContainer, "(<.*?>)|(\\\\t)|(•)"));
        }

        /// <summary>
        /// Takes the input, splits it based on the regex pattern and creates 
        /// a tag placeholder for all the captured groups and just text for everything else
        /// </summary>
        /// <param name="input">A string representing the variable format definition (can contain white space chars and text</param>
        /// <param name="markupContainer">the markup container that is being populated</param>
        /// <param name="pattern">the regex pattern</param>
        private void CreatePlaceholderForPattern(string input, IAbstractMarkupDataContainer markupContainer, string pattern)
        {
            var formatDefinition = input;

            // The lazy .*? makes each angle-bracket match end at the first '>', so "<a><b>" gives
            // two placeholders, not one.
            var matches = Regex.Matches(formatDefinition, pattern);
            var position = 0;

            foreach (Match match in matches)
            {
                // Trace for "Ch <n>:": the match at index 3 first adds the text "Ch ", then the
                // placeholder "<n>", and position moves to 6; the trailing ":" is added after the
                // loop.
                if (match.Index > position)
                {
                    //only text
                    var text = _garletorFrameworkService.CreateText(formatDefinition.Substring(position, match.Index - position));
                    markupContainer.Add(text);
                }

                var placeholder = CreateTextPlaceholder(match.Value, match.Value);
                markupContainer.Add(placeholder);

                position = match.Index + match.Length;
            }

            // With no matches, the whole input becomes one text; an empty input adds nothing.
            if (position < formatDefinition.Length)
            {
                //only text
                var text = _garletorFrameworkService.CreateText(formatDefinition.Substring(position));
                markupContainer.Add(text);
            }
        }

        /// <summary>
        /// Keeps angle-bracket elements and bullet characters as placeholders.
        /// </summary>
        public void CreatePlaceholderForVariableFormatsAndSpecialCharacters(string input, IAbstractMarkupDataContainer markupContainer)
        {
            CreatePlaceholderForAsciiEscapes(input,  markupContainer, y=>
                CreatePlaceholderForPattern(y.UnescapeFromMif(), markupContainer, "(<.*?>)|(•)"));
        }

        /// <summary>
        /// The element goes unchanged into the value attribute. The display text shows the raw
        /// element, while the text equivalent can differ, as it does for escapes.
        /// </summary>
        private IPlaceholderTag CreateTextPlaceholder(string definitionElement, string textEquivalent)
        {
            var tagContent =
                string.Format(CultureInfo.InvariantCulture, "<text value=\"{0}\"/>", definitionElement);

            var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
            placeholder.Properties.DisplayText = definitionElement;
            placeholder.Properties.TextEquivalent = textEquivalent;

            //element format placeholders should be apparent in the bilingual document
            placeholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            // The key is present with an empty value, which marks the tag as a variable format
            // element.
            placeholder.Properties.SetMetaData(FilterConstants.VariableFormatElementMetaKey, String.Empty);
            return placeholder;
        }

        private void CreatePlaceholderForAsciiEscapes(string input, IAbstractMarkupDataContainer markupContainer,
            Action<string> processRemainingString)
        {
            var result = StringBackslashEscapeExtensions.SplitOnAsciiEscapes(input);

            foreach (var res in result)
            {
                if (res.IsAsciiEscape)
                {
                    // The display text keeps the escape as written, and the text equivalent holds
                    // its unescaped form.
                    markupContainer.Add(CreateTextPlaceholder(res.Text, res.Text.UnescapeFromMif()));
                }
                else
                {
                    processRemainingString(res.Text);
                }
            }
        }
    }
}
