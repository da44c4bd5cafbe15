/*
 * Copies text found in the "Anchor" scope into the shared old-shape context as the signature
 * line's cell reference, but only once that context holds a signature line.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    internal class AnchorValueRoute : IRoute<Entity>
    {
        private readonly OldShapeContext _oldShapeContext;
        private readonly EntityScopeContext _entityScopeContext;

        public AnchorValueRoute(OldShapeContext oldShapeContext, EntityScopeContext entityScopeContext)
        {
            _oldShapeContext = oldShapeContext;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            // All three conditions must hold, so text that arrives before a signature line is set,
            // or outside the anchor scope, is declined.
            if(entity.EntityType != EntityType.Text 
                || _oldShapeContext.SignatureLine == null 
                || !_entityScopeContext.IsInScope("Anchor"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The raw text value is passed on unchanged.
            _oldShapeContext.SetCellReference(entity.Value);
        }
    }
}
