/*
 * Attaches each paragraph that opens inside a text flow to the flow currently being built, reusing
 * the base route's Para start handling.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara
{
    internal class ParaAsTextFlowChildRoute : AbstractChildParaRoute
    {
        private readonly TextFlowCreationContext _textFlowContext;

        public ParaAsTextFlowChildRoute(ParaCreationContext paraContext, TextFlowCreationContext textFlowContext)
            : base(paraContext)
        {
            _textFlowContext = textFlowContext;
        }

        protected override void AddToParent(Para mifParagraph)
        {
            // TextFlowInProgress is read without a check, so a text flow must already have been
            // started when the Para start tag arrives.
            _textFlowContext.TextFlowInProgress.Paragraphs.Add(mifParagraph);
        }
    }
}
