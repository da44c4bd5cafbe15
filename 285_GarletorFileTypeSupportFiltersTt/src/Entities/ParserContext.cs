/*
 * Holds the state a TTX parser shares across its steps: formatting properties, the output
 * container, the paragraph context service, peeked whitespace, front matter, footer text and
 * comments. The full constructor builds these from the supplied factories, content handler and
 * settings, while the parameterless one fills only Comments.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.Ttx.Comments;
using Garletor.FileTypeSupport.Filters.Ttx.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
    public class ParserContext
    {
        public ITtxFormattingProperties TtxFormatting { get; set; }

        public IOutputContainer OutputContainer { get; set; }

        public ParagraphContextService ParagraphContextService { get; set; }

        /// <summary>
        /// This holds a reference to any whitespace peeked from when performing a LookAheadNode.
        /// </summary>
        public StringBuilder PeekedWhitespace { get; set; }

        public string FrontMatter { get; set; }

        public string FileFooter { get; set; }

        public CommentsContext Comments { get; set; }

        /// <summary>
        /// Leaves every property except Comments null, so a caller using this constructor must
        /// assign the rest before they are read.
        /// </summary>
        public ParserContext()
        {
            Comments= new CommentsContext();
        }

        public ParserContext(IPropertiesFactory propertiesFactory, IDocumentItemFactory documentItemFactory, IBilingualContentHandler outputContentHandler, IParserSettings parserSettings)
        {
            TtxFormatting = new TtxFormattingProperties(propertiesFactory.FormattingItemFactory);

            // Must run after TtxFormatting is assigned, because the service is built over that
            // same formatting instance; reversing the order would pass it null.
            ParagraphContextService = new ParagraphContextService(propertiesFactory, TtxFormatting);

            OutputContainer = new OutputContainer(documentItemFactory, propertiesFactory, outputContentHandler, parserSettings);

            Comments = new CommentsContext();

            PeekedWhitespace = new StringBuilder();
        }

       
    }
}
