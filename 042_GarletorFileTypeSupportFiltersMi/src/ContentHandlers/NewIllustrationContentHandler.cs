/*
 * Collects the paragraph units produced while parsing an illustration into the shared illustration
 * parser context. It exposes that context's list as this handler's paragraph units, so both read
 * and write go through the context.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal class NewIllustrationContentHandler : BilingualContentHandler
    {
        private readonly IllustrationParserContext _illustrationParserContext;

        public override List<IParagraphUnit> ParagraphUnits
        {
            get
            {
                return _illustrationParserContext.ParagraphUnits;
            }
        }

        public NewIllustrationContentHandler(IllustrationParserContext illustrationParserContext)
        {
            _illustrationParserContext = illustrationParserContext;
        }

        /// <summary>
        /// Adds through the context rather than keeping a local list, so the units stay visible to
        /// anything else holding the context.
        /// </summary>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _illustrationParserContext.Add(paragraphUnit);
        }
    }
}
