/*
 * Serves as the base for several edit-control event argument classes by carrying one IEditControl
 * reference that they inherit.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class EditControlEventArgs : EventArgs
	{
		private IEditControl _EditControl;

		/// <summary>
		/// Leaves EditControl null until it is set.
		/// </summary>
		public EditControlEventArgs()
		{
		}

		public EditControlEventArgs(IEditControl editControl)
		{
			_EditControl = editControl;
		}

		public IEditControl EditControl
		{
			get
			{
				return _EditControl;
			}
			set
			{
				_EditControl = value;
			}
		}
	}
}
