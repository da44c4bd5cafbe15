/*
 * Holds the rows as they were before a change and as they are after it, as two separate lists.
 */
using System;
using System.Collections.Generic;
namespace Garletor.DesktopEditor.EditorApi
{
	public class RowsChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Both lists start empty rather than null, so handlers can enumerate them until a setter
		/// replaces them.
		/// </summary>
		private IList<IRowInfo> _rowsBefore = new List<IRowInfo>();
		private IList<IRowInfo> _rowsAfter = new List<IRowInfo>();

		public RowsChangedEventArgs()
		{
		}

		public IList<IRowInfo> RowsBefore
		{
			get
			{
				return _rowsBefore;
			}
			set
			{
				_rowsBefore = value;
			}
		}
		public IList<IRowInfo> RowsAfter
		{
			get
			{
				return _rowsAfter;
			}
			set
			{
				_rowsAfter = value;
			}
		}

	}
}
