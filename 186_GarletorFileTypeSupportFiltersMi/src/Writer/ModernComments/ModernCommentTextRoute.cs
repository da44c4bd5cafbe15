/*
 * Replaces the text of a modern comment during writing. When a start tag arrives while the scope
 * context's current scope is a t element, the route looks up the paragraph unit for the current
 * comment. It turns that unit's target segments into text, converts the text backward and writes
 * it to the comment markup. It then marks the entity handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentTextRoute : IRoute<Entity>
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;
        private readonly ITextConversionService _textConversionService;
        private readonly DispatchContext _dispatchContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ModernCommentMarkupDataVisitor _visitor;

        public ModernCommentTextRoute(ModernCommentsWriterContext commentsWriterContext,
            ITextConversionService textConversionService, DispatchContext dispatchContext,
            EntityScopeContext entityScopeContext,
            ModernCommentMarkupDataVisitor visitor)
        {
            _commentsWriterContext = commentsWriterContext;
            _textConversionService = textConversionService;
            _dispatchContext = dispatchContext;
            _entityScopeContext = entityScopeContext;
            _visitor = visitor;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.StartTag)
            {
                return false;
            }

            // The check reads the scope context's current scope rather than the entity's own name.
            if (!_entityScopeContext.CurrentScope.LocalNameIs("t"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            IParagraphUnit correspondingParagraphUnit = _commentsWriterContext.GetCorrespondingParagraphUnit();
            // With no matching unit, the method returns before writing anything or marking the
            // entity handled, so nothing is substituted for this comment.
            if (correspondingParagraphUnit == null)
            {
                return;
            }

            _commentsWriterContext.MarkupWriter.Write(GetTargetComment(correspondingParagraphUnit));
            _dispatchContext.SetEntityHandled();
        }

        private string GetTargetComment(IParagraphUnit paragraph)
        {
            // The visitor flattens the target segments into one string, and the text conversion
            // service then applies its backward conversion before the result is written.
            string targetContent = _visitor.ExtractText(paragraph.Target);
            return _textConversionService.ConvertBackward(targetContent);
        }
    }
}
