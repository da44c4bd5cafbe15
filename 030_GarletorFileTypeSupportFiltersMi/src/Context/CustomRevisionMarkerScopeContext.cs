/*
 * Keeps a stack of open entities so callers can ask which scope encloses the current position,
 * entering and exiting in nested order.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context
{
    internal class CustomRevisionMarkerScopeContext
    {
        private readonly Stack<Entity> _scopeStack;

        public CustomRevisionMarkerScopeContext()
        {
            _scopeStack = new Stack<Entity>();
        }

        public void EnterScope(Entity entity)
        {
            _scopeStack.Push(entity);
        }

        public void ExitScope()
        {
            // Unlike CurrentScope, this throws an InvalidOperationException when no scope is open.
            _scopeStack.Pop();
        }

        public virtual Entity CurrentScope()
        {
            if (_scopeStack.Any())
                return _scopeStack.Peek();
            return null;
        }
    }
}
