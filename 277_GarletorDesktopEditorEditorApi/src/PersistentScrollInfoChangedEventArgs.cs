using System;

namespace Garletor.DesktopEditor.EditorApi
{
	public class PersistentScrollInfoChangedEventArgs : EventArgs
	{
		private long _oldRowNumber;
		private long _newRowNumber;

		private long _oldOffset;
		private long _newOffset;

		/// <summary>
		/// Constructor
		/// </summary>
		public PersistentScrollInfoChangedEventArgs() { }
		
		/// <summary>
		/// Constructor
		/// </summary>
		public PersistentScrollInfoChangedEventArgs(
			long oldRowNumber,
			long oldOffset, 
			long newRowNumber,
			long newOffset)
		{
			_oldRowNumber = oldRowNumber;
			_oldOffset = oldOffset;
			_newRowNumber = newRowNumber;
			_newOffset = newOffset;
		}

		/// <summary>
		/// Gets or sets the new offset percentage value.
		/// </summary>
		public long NewOffset
		{
			get { return _newOffset; }
			set { _newOffset = value; }
		}

		/// <summary>
		/// Gets or sets the old offset percentage value.
		/// </summary>
		public long OldOffset
		{
			get { return _oldOffset; }
			set { _oldOffset = value; }
		}

		/// <summary>
		/// Gets or sets the new row number.
		/// </summary>
		public long NewRowNumber
		{
			get { return _newRowNumber; }
			set { _newRowNumber = value; }
		}

		/// <summary>
		/// Gets or sets the old row number.
		/// </summary>
		public long OldRowNumber
		{
			get { return _oldRowNumber; }
			set { _oldRowNumber = value; }
		}
	}
}
