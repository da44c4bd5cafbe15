/*
 * Tracks nesting during parsing with two stacks: structure infos tagged with a heading index, and
 * a public stack of context infos. Callers push entries with AddStructureInfo. The heading and
 * list lookups pop entries that no longer enclose the current item, so each lookup changes the
 * stack.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser
{
	internal class ContextInfoContext
	{
		private readonly Stack<StructureInfoExtended> _structureInfos;

		public Stack<IContextInfo> ContextInfos { get; }

		public ContextInfoContext()
		{
			_structureInfos = new Stack<StructureInfoExtended>();
			ContextInfos = new Stack<IContextInfo>();
		}

		public virtual StructureInfoExtended GetParentStructureInfo(int currentHeadingIndex)
		{
			var topStructureInfo = GetLastStructureInfo();

			//Headings should not have a parent. parents should only be structurInfo that is based on content
			if (topStructureInfo?.HeadingIndex == 0)
			{
				return topStructureInfo;
			}

			// Example: the stack holds heading levels 1 and 2 and the current heading is 2, so
			// level 2 is popped and level 1 is returned.
			while (_structureInfos.Count != 0 && _structureInfos.Peek().HeadingIndex >= currentHeadingIndex)
			{
				//removes top of context
				_structureInfos.Pop();
			}

			if (_structureInfos.Count == 0)
			{
				return null;
			}

			return _structureInfos.Peek();
		}

		public virtual StructureInfoExtended GetLastStructureInfo()
		{
			if (_structureInfos.Count == 0)
			{
				return null;
			}

			return _structureInfos.Peek();
		}

		public virtual StructureInfoExtended GetListItemParentStructureInfo()
		{
			// Discards entries until an ordered or unordered list is on top; if the stack empties
			// first, Peek throws InvalidOperationException.
			while(!CurrentStructureInfoIsList())
			{
				_structureInfos.Pop();
			}

			return _structureInfos.Peek();
		}

		private bool CurrentStructureInfoIsList()
		{
			return
				_structureInfos.Peek().StructureInfo.ContextInfo.ContextType == "garletor:ordered-list" ||
				_structureInfos.Peek().StructureInfo.ContextInfo.ContextType == "garletor:unordered-list";
		}

		public virtual void AddStructureInfo(StructureInfoExtended structureInfo)
		{
			_structureInfos.Push(structureInfo);
		}

		public virtual void RemoveStructureInfo()
		{
			_structureInfos.Pop();
		}
	}
}
