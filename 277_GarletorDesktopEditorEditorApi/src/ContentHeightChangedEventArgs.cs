/*
 * Holds two long heights, the value before a change and the value after it, filled by the
 * two-argument constructor or the setters.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class ContentHeightChangedEventArgs : EventArgs
	{
		private long _previousHeight;
		private long _newHeight;

		/// <summary>
		/// Leaves both heights at zero until they are set.
		/// </summary>
		public ContentHeightChangedEventArgs() { }
		public ContentHeightChangedEventArgs(long previousHeight, long newHeight)
		{
			_previousHeight = previousHeight;
			_newHeight = newHeight;
		}		

		public long PreviousHeight
		{
			get { return _previousHeight; }
			set { _previousHeight = value; }
		}

		public long NewHeight
		{
			get { return _newHeight; }
			set { _newHeight = value; }
		}
	}
}
