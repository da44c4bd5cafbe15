/*
 * Accepts every entity it is offered and hands each one to the equation context for storage. Any
 * dispatch configuration that lists this route therefore stores every entity that reaches it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
    internal class StoreMathEntitiesRoute : IRoute<Entity>
    {
        private readonly EquationContext _equationContext;

        public StoreMathEntitiesRoute(EquationContext equationContext)
        {
            _equationContext = equationContext;
        }

        public bool CanHandle(Entity entity)
        {
            // No filtering happens here. Which entities arrive is decided entirely by the
            // configuration that lists this route.
            return true;
        }

        public void Handle(Entity entity)
        {
            _equationContext.StoreEntity(entity);
        }
    }
}
