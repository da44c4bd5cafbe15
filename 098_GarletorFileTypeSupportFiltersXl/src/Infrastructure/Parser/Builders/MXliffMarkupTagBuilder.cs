/*
 * Turns inline marker text into bilingual items. Text is split on opening {x>, closing <x} and {j}
 * markers. Openers become tag pairs that the following items nest in, closers step back out, {j}
 * becomes a placeholder, and the rest becomes text. Marker names made only of formatting letters
 * produce cf pairs carrying real formatting; other names produce generic pairs named after the
 * marker. Each pair keeps its marker name as OriginalTagText metadata, which UpdateTagContents
 * later uses to fill in content gathered from unit metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders
{
    internal class MXliffMarkupTagBuilder : BaseBuilder
    {
        private readonly IDocumentItemFactory _documentItem;
        private readonly IPropertiesFactory _propertiesFactory;
        private readonly IFormattingItemFactory _formattingItemFactory;
        /// <summary>
        /// Matches opening markers such as {b&gt;, closing ones such as &lt;b} and the join marker
        /// {j}. Marker names use word characters or ^.
        /// </summary>
        private readonly Regex _operator;

        public MXliffMarkupTagBuilder(IDocumentItemFactory documentItem,
                                      IPropertiesFactory propertiesFactory,
                                       ContainersContext containersContext,
                                       PropertiesContext propertiesContext)
            : base( containersContext, propertiesContext)
        {
            _documentItem = documentItem;
            _propertiesFactory = propertiesFactory;
            _formattingItemFactory = propertiesFactory.FormattingItemFactory;
            // Each alternative is a capturing group, so Regex.Split keeps the matched markers in
            // its result next to the text between them.
            _operator = new Regex(@"({[\w\^]+>)|(<[\w\^]+})|({j})");
        }

        public void ExtractTags(string text)
        {
            // For example, "a{b>bold<b}c" splits into "a", "{b>", "bold", "<b}" and "c".
            var splitText = _operator.Split(text);
            foreach (var part in splitText)
            {
                if (part.StartsWith("{", StringComparison.Ordinal) && part.EndsWith(">", StringComparison.Ordinal))
                {
                    AddTagPair(part);
                }
                else if (part.StartsWith("<", StringComparison.Ordinal) && part.EndsWith("}", StringComparison.Ordinal))
                {
                    // A closer returns to the enclosing container whatever its name, so nesting
                    // follows from the order of markers alone.
                    ContainersContext.SwitchToPreviousContainer(false);
                }
                else if(part=="{j}")
                {
                    CreateJoinPlaceholder();
                }
                else
                {
                    AddIText(part);
                }
            }
        }

        private void CreateJoinPlaceholder()
        {
            // The join placeholder keeps {j} as OriginalTagText. UpdateTagContents only looks at
            // tag pairs, so it never changes this placeholder.
            var properites = _propertiesFactory.CreatePlaceholderTagProperties("<j>");
            properites.DisplayText = "j";
            properites.SetMetaData("OriginalTagText", "{j}");
            var placeHolder = _documentItem.CreatePlaceholderTag(properites);
            ContainersContext.CurrentContainer.Add(placeHolder);
        }

        /// <summary>
        /// Only pairs carrying OriginalTagText, set by CreateTagPair, are considered, and those
        /// whose text is not a key in contents are left unchanged. For example, contents {"x1":
        /// "Link"} makes the start content "[x1]Link" and the end content "[x1]".
        /// </summary>
        public void UpdateTagContents(IParagraph paragraph, Dictionary<string, string> contents)
        {
            var tagPairs = paragraph.AllSubItems.OfType<ITagPair>();
            foreach (var tagPair in tagPairs)
            {
                var originalTagText = tagPair.StartTagProperties.GetMetaData("OriginalTagText");
                if (originalTagText == null) continue;
                string content;
                if (contents.TryGetValue(originalTagText, out content))
                {
                    tagPair.StartTagProperties.TagContent = "[" + originalTagText + "]" + content;
                    tagPair.EndTagProperties.TagContent = "[" + originalTagText + "]";
                }
            }
        }

        private void AddTagPair(string tagText)
        {
            // Drops the outer brace and angle character, so "{x1>" becomes "x1".
            var innerTagText = tagText.Substring(1, tagText.Length - 2);
            var tagPair = IsFormattingTagPair(innerTagText)
                              ? CreateFormattingTagPair(innerTagText)
                              : CreateTagPair("<" + innerTagText + ">", "</" + innerTagText + ">", innerTagText, innerTagText);
            AddTagPairAndChangeContainer(tagPair);
        }

        /// <summary>
        /// True only if every character is i, b, u, _ or ^. "bi" qualifies; "b1" does not.
        /// </summary>
        private bool IsFormattingTagPair(string tagText)
        {
            var acceptedFormattingCharacters = new[] { 'i', 'b', 'u', '_', '^' };
            return tagText.All(c => acceptedFormattingCharacters.Contains(c));
        }

        private ITagPair CreateFormattingTagPair(string tagText)
        {
            var formattingGroup = _formattingItemFactory.CreateFormatting();
            var startTagText = AddFormatting(tagText, formattingGroup);
            // Every formatting pair shows as cf, while OriginalTagText keeps the marker name, such
            // as "bi".
            var tagPair = CreateTagPair(startTagText, "</cf>", "cf", tagText);
            tagPair.StartTagProperties.SetMetaData("IsDefaultFormattingTagPair", Boolean.TrueString);
            tagPair.StartTagProperties.Formatting = formattingGroup;
            return tagPair;
        }

        private ITagPair CreateTagPair(string startTagText, string endTagText, string displayText, string originalTagText)
        {
            var startTagProperties = _propertiesFactory.CreateStartTagProperties(startTagText);
            startTagProperties.DisplayText = displayText;
            startTagProperties.SetMetaData("OriginalTagText", originalTagText);
            var endTagProperties = _propertiesFactory.CreateEndTagProperties(endTagText);
            endTagProperties.DisplayText = displayText;
            return _documentItem.CreateTagPair(startTagProperties, endTagProperties);
        }

        /// <summary>
        /// The pair is added to the current container and then made current. The old container is
        /// pushed so that a closing marker can return to it.
        /// </summary>
        private void AddTagPairAndChangeContainer(ITagPair tagPair)
        {
            ContainersContext.CurrentContainer.Add(tagPair);
            ContainersContext.PreviousContainers.Push(ContainersContext.CurrentContainer);
            ContainersContext.CurrentContainer = tagPair;
        }

        private void AddIText(string text)
        {
            var iTextProperties = _propertiesFactory.CreateTextProperties(text);
            var iText = _documentItem.CreateText(iTextProperties);
            ContainersContext.CurrentContainer.Add(iText);
        }

        /// <summary>
        /// Builds the cf start text and fills the formatting group in the same pass. For example,
        /// "bi" gives &lt;cf bold="true" italic="true"&gt; with Bold and Italic items.
        /// </summary>
        private string AddFormatting(string tagPairText, IFormattingGroup formattingGroup)
        {
            const string formattingTagTemplate = "<cf";
            var startTagText = new StringBuilder();
            startTagText.Append(formattingTagTemplate);
            foreach (var character in tagPairText)
            {
                switch (character)
                {
                    case '`':
                        continue;
                    case 'a':
                        continue;
                    case 'i':
                        var italic = _formattingItemFactory.CreateFormattingItem(Italic.Name, Boolean.TrueString);
                        formattingGroup.Add(italic);
                        startTagText.Append(" italic=\"true\"");
                        continue;
                    case 'b':
                        var bold = _formattingItemFactory.CreateFormattingItem(Bold.Name, Boolean.TrueString);
                        formattingGroup.Add(bold);
                        startTagText.Append(" bold=\"true\"");
                        continue;
                    case 'u':
                        var underline = _formattingItemFactory.CreateFormattingItem(Underline.Name, Boolean.TrueString);
                        formattingGroup.Add(underline);
                        startTagText.Append(" underline=\"true\"");
                        continue;
                    case '^':
                        var superscript = new TextPosition(TextPosition.SuperSub.Superscript);
                        formattingGroup.Add(superscript);
                        startTagText.Append(" sup=\"true\"");
                        continue;
                    case '_':
                        var subscript = new TextPosition(TextPosition.SuperSub.Subscript);
                        formattingGroup.Add(subscript);
                        startTagText.Append(" sub=\"true\"");
                        continue;
                }
            }

            startTagText.Append(">");
            return startTagText.ToString();
        }
    }
}
