/*
 * Routes paragraph units produced for comments into a CommentParserContext. Each unit given to
 * ProcessParagraphUnit is appended through the context, and ParagraphUnits reads back that same
 * context's list, so the handler keeps no list of its own.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers
{
    internal class CommentBilingualContentHandler : BilingualContentHandler
    {
        private readonly CommentParserContext _commentParserContext;

        public override List<IParagraphUnit> ParagraphUnits {get {return _commentParserContext.ParagraphUnits;}}        

        /// <summary>
        /// The context is shared with its creator, so units added here are visible to it as well.
        /// </summary>
        public CommentBilingualContentHandler(CommentParserContext commentParserContext)
        {
            _commentParserContext = commentParserContext;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _commentParserContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
