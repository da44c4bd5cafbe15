using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// The list may be null, and it is stored as given without copying.
	/// </summary>
	public class MouseOverTextMarksChangedEventArgs : EditControlEventArgs
	{
		#region Private Members
		private IList<ITextMark> _TextMarks;
		#endregion

		#region Constructor(s)
		public MouseOverTextMarksChangedEventArgs() { }
		#endregion

		#region Public Properties
		/// <summary>
		/// The new list of text marks that the mouse is now positioned over
		/// </summary>
		public IList<ITextMark> TextMarks
		{
			get { return _TextMarks; }
			set { _TextMarks = value; }
		} 
		#endregion
	}
}
