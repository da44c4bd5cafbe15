/*
 * Turns each Markdig link reference definition into its own hyperlink paragraph unit whose source
 * text is the label, with the URL and label kept as context metadata. A non-empty title becomes a
 * separate attribute sub-unit, added to ParserContext.SubParagraphUnits before the link unit is
 * output. Blue underlined formatting is pushed on the shared ParserContext just before the output
 * call and popped right after it. Each definition also advances
 * ParserContext.LinkReferenceStartIndex by one.
 */
using System;
using System.Globalization;
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Color = System.Drawing.Color;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class LinkReferenceDefinitionConsumer : Consumer<Message<LinkReferenceDefinition>>
    {
        private readonly ParserContext _parserContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IParagraphUnitOutputService _paragraphUnitOutputService;

        public LinkReferenceDefinitionConsumer(ParserContext parserContext, IGarletorFrameworkService garletorFrameworkService, IParagraphUnitOutputService paragraphUnitOutputService)
        {
            _parserContext = parserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        /// <summary>
        /// Exact type comparison, so types derived from LinkReferenceDefinition are not consumed
        /// here even though they fit the generic parameter.
        /// </summary>
        protected override bool CanConsume(Message<LinkReferenceDefinition> message) => message.Element.GetType() == typeof(LinkReferenceDefinition);

        public override void Consume(Message<LinkReferenceDefinition> message)
        {
            var linkRef = message.Element;
            var paragraphUnit = CreateLinkParagraphUnit(linkRef);
            // Counts this definition as one block; LinkReferenceStartIndex starts at the group's
            // first block index, and BlockIndex is rewound to it before the group is published.
            _parserContext.LinkReferenceStartIndex++;
            // Pushed before Output and popped after it, so the link formatting is on the
            // ParserContext stack only while this unit is output.
            _parserContext.PushParagraphUnitFormatting(CreateFormatting());
            if (!string.IsNullOrEmpty(linkRef.Title))
            {
                var titleParagraph = CreateTitleParagraphUnit(linkRef.Title);
                _parserContext.SubParagraphUnits.Add(titleParagraph);
            }

            _paragraphUnitOutputService.Output(paragraphUnit);
            _parserContext.PopParagraphUnitFormatting();
        }

        private IParagraphUnit CreateLinkParagraphUnit(LinkReferenceDefinition linkRef)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            var contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:hyperlink");
            paragraphUnit.AddContextInfo(contextInfo);
            paragraphUnit.SetDefaultContextMetadata("url", linkRef.Url);
            paragraphUnit.SetDefaultContextMetadata("LinkContent", linkRef.Label);
            // Always written as "1" in invariant culture, and IsLinkReferenceParagraph below as
            // the text "True".
            paragraphUnit.SetDefaultContextMetadata("NumberOfSubParagraphs", (1.ToString(CultureInfo.InvariantCulture)));
            paragraphUnit.SetDefaultContextMetadata("IsLinkReferenceParagraph", true.ToString());
            var text = _garletorFrameworkService.CreateText(linkRef.Label);
            paragraphUnit.Source.Add(text);
            return paragraphUnit;
        }

        private IParagraphUnit CreateTitleParagraphUnit(string title)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            var contextInfo = _garletorFrameworkService.CreateContextInfo("Attribute");
            // Marked as information with display code ATT, unlike the hyperlink context, which
            // only gets its type string.
            contextInfo.Purpose = ContextPurpose.Information;
            contextInfo.DisplayCode = "ATT";
            contextInfo.DisplayName = "Attribute";
            contextInfo.Description = "title attribute";
            paragraphUnit.AddContextInfo(contextInfo);

            var text = _garletorFrameworkService.CreateText(title);
            paragraphUnit.Source.Add(text);
            return paragraphUnit;
        }
        private IFormattingGroup CreateFormatting()
        {
            // TextColor turns Color.Blue into its string form, and Underline is stored as the text
            // "True".
            var color = new TextColor(Color.Blue);
            var formattingItem = _garletorFrameworkService.CreateFormattingItem("TextColor", color.StringValue);
            var underlineItem = _garletorFrameworkService.CreateFormattingItem("Underline", true.ToString());
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            formattingGroup.Add(formattingItem);
            formattingGroup.Add(underlineItem);
            return formattingGroup;
        }
    }
}
