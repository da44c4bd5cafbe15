/*
 * Keeps a stack of context info that parsing enters and leaves; EnumerateContexts yields it
 * innermost first.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	internal class ContextInfoContext : IContextInfoContext
	{
		private readonly Stack<IContextInfo> _contextInfoStack;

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
			// Leaving when the stack is empty does nothing instead of throwing.
			if(_contextInfoStack.Any())
			{
				_contextInfoStack.Pop();
			}
		}

		public IEnumerable<IContextInfo> EnumerateContexts()
		{
			// Returns the live stack, not a copy, so pushing or popping during enumeration throws.
			return _contextInfoStack;
		}
	}
}
