/*
 * A catch-all route that accepts every markup entity and only marks it as handled on the shared
 * dispatch context. It does nothing else with the entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser
{
    internal class SetEntityHandledRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;

        public SetEntityHandledRoute(DispatchContext dispatchContext)
        {
            _dispatchContext = dispatchContext;
        }

        /// <summary>
        /// Because this returns true for any entity, this route matches unconditionally wherever it
        /// is consulted.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
        }
    }
}
