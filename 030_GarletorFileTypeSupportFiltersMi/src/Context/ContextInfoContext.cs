/*
 * Tracks the contexts entered while walking a document in a stack, together with the structure
 * info currently in effect. When a paragraph unit is produced, clones of every stacked context and
 * of the current structure info are attached to its context properties. The structure info must be
 * set before the attaching methods or RevertToParentStructureInfo are called.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context
{
    internal class ContextInfoContext
    {
        private readonly Stack<IContextInfo> _contextInfoStack;

        public IStructureInfo CurrentStructureInfo { get; set; }
      
        public ContextInfoContext()
        {
            _contextInfoStack = new Stack<IContextInfo>();
        }

        public void EnterContext(IContextInfo contextInfo)
        {
            _contextInfoStack.Push(contextInfo);
        }

        public void LeaveCurrentContext()
        {
            // Leaving with nothing entered is a no-op rather than the exception Stack.Pop would
            // throw.
            if (_contextInfoStack.Any())
            {
                _contextInfoStack.Pop();
            }
        }

        public IContextInfo CurrentContext()
        {
            if (!_contextInfoStack.Any())
            {
                // Returns null rather than throwing when no context is open.
                return null;
            }
            return _contextInfoStack.Peek();
        }

        public void RevertToParentStructureInfo()
        {
            // Throws a NullReferenceException if no structure info is set; a null parent leaves
            // the context with no structure info.
            CurrentStructureInfo = CurrentStructureInfo.ParentStructure;
        }

        public void AddStoredContextAndStructureInfoToParagraphUnit(IParagraphUnit paragraphUnit)
        {
            AddStoredContextInfoToParagraphUnit(paragraphUnit);
            SetStructureInformationFor(paragraphUnit);
        }

        public void SetStructureInformationFor(IParagraphUnit paragraphUnit)
        {
            var paragraphUnitContextProperties = paragraphUnit.Properties.Contexts;
            // Clones are attached, not the shared current object itself.
            paragraphUnitContextProperties.StructureInfo = CurrentStructureInfo.Clone() as IStructureInfo;
        }

        public void AddStoredContextInfoToParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var paragraphUnitContextProperties = paragraphUnit.Properties.Contexts;

            // Stack enumeration runs from the most recently entered context to the oldest, so the
            // innermost context is added first.
            foreach (var parentContextInfo in _contextInfoStack)
            {
                paragraphUnitContextProperties.Contexts.Add(parentContextInfo.Clone() as IContextInfo);
            }
        }
    }
}
