/*
 * Keeps a list of elements for each comment file and cell, in arrival order. A second store for
 * the same cell appends instead of replacing, so storing A and then B gives [A, B].
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class ThreadedCommentDictionary<T> : CommentDictionary<List<T>>
	{
		public void StoreCommentElement(string commentRelativePath, CellReference cellReference, T element)
		{
			// Expects the comment file entry to exist already; ThreadedCommentsContext calls
			// AddCommentFile before each store.
			if (this._commentElements[commentRelativePath].ContainsKey(cellReference))
			{
				this._commentElements[commentRelativePath][cellReference].Add(element);
			}
			else
			{
				this._commentElements[commentRelativePath][cellReference] = new List<T>()
				{
					element
				};
			}
		}
	}
}
