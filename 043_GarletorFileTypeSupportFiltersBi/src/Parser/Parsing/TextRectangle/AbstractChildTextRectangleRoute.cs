/*
 * Base route for a TextRect that is a child of a page or frame. On the collection's start tag it
 * creates a fresh rectangle in the shared creation context and lets the subclass attach it to its
 * parent.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle
{
    internal abstract class AbstractChildTextRectangleRoute : FilterRoute<MifEntity>
    {
        private readonly TextRectangleCreationContext _textRectangleContext;

        protected AbstractChildTextRectangleRoute(IComponentContext diContainer)
        {
            _textRectangleContext = diContainer.Resolve<TextRectangleCreationContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.CollectionStartTag && message.Name == "TextRect";
        }

        /// <summary>
        /// Preparing first matters. If AddToParent ran first, it would attach the previous
        /// rectangle, or null, again. The new rectangle is attached while still empty, and the
        /// details route later fills in the same instance.
        /// </summary>
        protected override void Handle(MifEntity message)
        {
            _textRectangleContext.PrepareTextRectangle();
            AddToParent(_textRectangleContext.TextRectangleInProgress);
        }

        protected abstract void AddToParent(MifObjectModel.TextRectangle textRect);
    }
}
