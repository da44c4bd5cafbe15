/*
 * Tracks formatting that is inherited through nested scopes. Callers push a group of items when
 * they enter a scope and pop it when they leave. ConvertToFormattingGroup merges the groups still
 * on the stack into a single group.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	internal class XliffInheritedFormatting
	{
		public void Push(IEnumerable<IFormattingItem> formattingItems)
		{
			_inheritedFormattingGroups.Push(formattingItems);
		}

		public void Pop()
		{
			// Popping an empty stack is ignored rather than throwing.
			if (_inheritedFormattingGroups.Count == 0)
			{
				return;
			}

			_inheritedFormattingGroups.Pop();
		}

		public IFormattingGroup ConvertToFormattingGroup()
		{
			var result = new FormattingGroup();
			var optimizedCheck = new HashSet<string>();

			// A stack enumerates from the most recently pushed group downward. When two groups
			// share a FormattingName, the innermost item is kept and the outer ones are skipped.
			foreach (var formattingItem in _inheritedFormattingGroups.SelectMany(s => s))
			{
				if (!optimizedCheck.Contains(formattingItem.FormattingName))
				{
					result.Add(formattingItem);
					optimizedCheck.Add(formattingItem.FormattingName);
				}
			}

			return result;
		}

		private readonly Stack<IEnumerable<IFormattingItem>> _inheritedFormattingGroups = new Stack<IEnumerable<IFormattingItem>>();
	}
}
