/*
 * Starts a new para line on a ParaLine start tag. It prepares a fresh para line, appends it to the
 * paragraph in progress, and marks that paragraph as having replaceable content.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine
{
    internal class ParaLineRoute : FilterRoute<MifEntity>
    {
        private readonly ParaLineCreationContext _paraLineContext;
        private readonly ParaCreationContext _paraContext;

        public ParaLineRoute(ParaLineCreationContext paraLineContext, ParaCreationContext paraContext)
        {
            _paraLineContext = paraLineContext;
            _paraContext = paraContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return (message.Type == EntityType.CollectionStartTag) && (message.Name == "ParaLine");
        }

        protected override void Handle(MifEntity message)
        {
            _paraLineContext.PrepareParaLine();
            _paraContext.ParagraphInProgress.Contents.Add(_paraLineContext.ParaLineInProgress);
            // This flag lets ParaDetailsParsingRoute begin recording unsupported paragraph
            // entities. Such entities that come before the first ParaLine are dropped there.
            _paraContext.ReplaceableContentFound = true;
        }
    }
}
