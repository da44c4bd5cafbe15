using System;
namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// Plain public fields; both flags default to false, and IsLastInRange has meaning only when
	/// IsRangeOperation is true.
	/// </summary>
	public class RowChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Indicates whether the operation was a range one (true) 
		/// or whether it was an individual row one (false).
		/// </summary>
		public bool IsRangeOperation;

		/// <summary>
		/// If IsRangeOperation is true this indicates whether this row is the last one
		/// in the range being changed (true) or whether this row was not the last
		/// in the range being changed (false)
		/// </summary>
		public bool IsLastInRange;

		public RowChangedEventArgs()
		{
			IsRangeOperation = false;
			IsLastInRange = false;
		}

		public IRowInfo ChangedRow
		{
			get;
			set;
		}
	}
}
