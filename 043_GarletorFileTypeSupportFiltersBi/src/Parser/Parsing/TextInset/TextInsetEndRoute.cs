/*
 * Marks where a text inset ends inside a paragraph line. Each entity named TextInsetEnd adds a
 * TextInsetEnd item, carrying that entity's location, to the contents of the paragraph line in
 * progress.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextInset
{
    internal class TextInsetEndRoute : FilterRoute<MifEntity>
    {
        private readonly ParaLineCreationContext _paraLineCreationContext;

        public TextInsetEndRoute(ParaLineCreationContext paraLineCreationContext)
        {
            _paraLineCreationContext = paraLineCreationContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Matches on the name only, so any entity type with this name adds a marker;
            // TextInsetInProgress is not touched here.
            return message.Name == "TextInsetEnd";
        }

        protected override void Handle(MifEntity message)
        {
            var textInsetEnd = new Parser.MifObjectModel.TextInsetEnd() { Location = message.Location };

            _paraLineCreationContext.ParaLineInProgress.Contents.Add(textInsetEnd);
        }
    }
}
