/*
 * Holds the row that was active before a change and the row that is active after it, both as
 * IRowInfo references.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class ActiveRowChangedEventArgs : EventArgs
	{
		private IRowInfo _previousActiveRow;
		private IRowInfo _newActiveRow;

		/// <summary>
		/// Leaves both rows null until they are set; the two-argument constructor assigns through
		/// the setters.
		/// </summary>
		public ActiveRowChangedEventArgs()
		{
		}

		public ActiveRowChangedEventArgs(IRowInfo PreviousActiveRow, IRowInfo NewActiveRow)
		{
			this.PreviousActiveRow = PreviousActiveRow;
			this.NewActiveRow = NewActiveRow;
		}

		public IRowInfo PreviousActiveRow
		{
			get
			{
				return _previousActiveRow;
			}
			set
			{
				_previousActiveRow = value;
			}
		}

		public IRowInfo NewActiveRow
		{
			get
			{
				return _newActiveRow;
			}
			set
			{
				_newActiveRow = value;
			}
		}
	}
}
