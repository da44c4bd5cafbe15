/*
 * Tracks parser context and structure state. Callers push and pop a stack of context entries as
 * they enter and leave scopes, and keep a current structure pointer that can step back to its
 * parent and be copied onto paragraph units.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser
{
    internal class ContextInfoContext
    {
        private readonly Stack<IContextInfo> _contextInfoStack;

        public ContextInfoContext()
        {
            _contextInfoStack = new Stack<IContextInfo>();
        }

        public IStructureInfo CurrentStructureInfo { get; set; }

        public void EnterContext(IContextInfo contextInfo)
        {
            _contextInfoStack.Push(contextInfo);
        }

        public void LeaveCurrentContext()
        {
            // Leaving with an empty stack is a no-op, so extra leave calls are tolerated.
            if (_contextInfoStack.Any())
            {
                _contextInfoStack.Pop();
            }
        }

        public IContextInfo CurrentContext()
        {
            // Returns null when no context has been entered.
            return _contextInfoStack.Any() ? _contextInfoStack.Peek() : null;
        }

        public void RevertToParentStructureInfo()
        {
            // CurrentStructureInfo must be set before this call; a null value throws
            // NullReferenceException.
            CurrentStructureInfo = CurrentStructureInfo.ParentStructure;
        }

        public void SetStructureInformationFor(IParagraphUnit paragraphUnit)
        {
            // Assigns a clone rather than the shared instance, and the as cast gives null if Clone
            // returns something that is not an IStructureInfo.
            paragraphUnit.Properties.Contexts.StructureInfo = CurrentStructureInfo.Clone() as IStructureInfo;
        }
    }
}
