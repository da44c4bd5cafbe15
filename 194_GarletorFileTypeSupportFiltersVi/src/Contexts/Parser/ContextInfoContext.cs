/*
 * Tracks where the parser currently is, for paragraph units being built. Contexts are pushed on
 * entry and popped on exit, and the current structure info is walked back up through its parents.
 * Clones of both are copied onto each paragraph unit, so later pushes, pops or changes here do not
 * alter units already filled.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser 
{
	internal class ContextInfoContext
	{
		public IStructureInfo CurrentStructureInfo { get; set; }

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
			// Leaving with nothing entered is ignored instead of throwing.
			if (_contextInfoStack.Any())
			{
				_contextInfoStack.Pop();
			}
		}

		public IContextInfo CurrentContext()
		{
			if (!_contextInfoStack.Any())
				return null;

			return _contextInfoStack.Peek();
		}

		/// <summary>
		/// Requires CurrentStructureInfo to be set, because its ParentStructure is read directly.
		/// </summary>
		public void RevertToParentStructureInfo()
		{
			CurrentStructureInfo = CurrentStructureInfo.ParentStructure;
		}

		public void SetStructureInformationFor(IParagraphUnit paragraphUnit)
		{
			var paragraphProperties = paragraphUnit.Properties.Contexts;
			paragraphProperties.StructureInfo = CurrentStructureInfo.Clone() as IStructureInfo;
		}

		public void AddStoredContextInfoToParagraphUnit(IParagraphUnit paragraphUnit)
		{
			var paragraphProperties = paragraphUnit.Properties.Contexts;

			// A Stack enumerates from top to bottom, so the most recently entered context is added
			// first. For example, entering A then B adds B then A. The stack itself is left
			// unchanged.
			foreach (var contextInfo in _contextInfoStack)
			{
				paragraphProperties.Contexts.Add(contextInfo.Clone() as IContextInfo);
			}
		}
	}
}
