/*
 * Claims start, end and empty tags whose local name equals any name in the list given at
 * construction. It reads nothing from them and only flags them handled in the shared dispatch
 * context. Text and other entities that are not tags never match, and an empty name list matches
 * nothing.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    /// <summary>
    /// Marks the tags of the given names handled, where another dispatch reads them.
    /// </summary>
    internal class MarkEntityHandledRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly string[] _localNames;

        public MarkEntityHandledRoute(DispatchContext dispatchContext, string[] localNames)
        {
            _dispatchContext = dispatchContext;
            _localNames = localNames;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.IsTag() && _localNames.Any(entity.LocalNameIs);
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
        }
    }
}
