/*
 * Tracks the currently open elements within a series as a stack, so ParentEntity gives the
 * innermost element not yet closed. Clear must run before the first Handle or ParentEntity call,
 * because the stack is only created there.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class SeriesContext
    {
        private Stack<Entity> _openedEntityStack;

        public void Clear()
        {
            _openedEntityStack = new Stack<Entity>();
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _openedEntityStack.Push(entity);
                return;
            }

            // An end tag on an empty stack is ignored, and entities that are neither start nor end
            // tags leave the stack unchanged.
            if (entity.IsEndTag() && _openedEntityStack.Any())
            {
                _openedEntityStack.Pop();
            }
        }

        public Entity ParentEntity()
        {
            return _openedEntityStack.Any() ? _openedEntityStack.Peek() : null;
        }
    }
}
