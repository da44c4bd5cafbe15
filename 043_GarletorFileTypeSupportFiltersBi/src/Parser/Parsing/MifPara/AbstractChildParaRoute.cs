/*
 * Starts a new paragraph when a Para collection opens. It resets the shared paragraph context,
 * records where the Para began, and hands the new Para to the subclass, which attaches it to
 * whatever parent owns it, such as a text flow or a footnote.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara
{
    internal abstract class AbstractChildParaRoute : FilterRoute<MifEntity>
    {
        private readonly ParaCreationContext _paraContext;

        protected AbstractChildParaRoute(ParaCreationContext paraContext)
        {
            _paraContext = paraContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return (message.Name == "Para") && (message.Type == EntityType.CollectionStartTag);
        }

        protected override void Handle(MifEntity message)
        {
            // PrepareParagraph clears the flags and nesting count left by the previous paragraph
            // and creates the new Para. It must run before StartLocation is written, or the
            // location would land on the old paragraph.
            _paraContext.PrepareParagraph();
            _paraContext.ParagraphInProgress.StartLocation = message.Location;
            AddToParent(_paraContext.ParagraphInProgress);
        }

        protected abstract void AddToParent(Para mifParagraph);
    }
}
