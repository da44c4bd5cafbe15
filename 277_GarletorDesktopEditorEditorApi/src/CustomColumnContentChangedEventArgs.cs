using System;
using System.Collections.Generic;
namespace Garletor.DesktopEditor.EditorApi
{
	public class CustomColumnContentChangedEventArgs : EventArgs
	{
		private bool _allRowsAffected;
		/// <summary>
		/// The list is created once and never replaced, so handlers add to it rather than assign
		/// it.
		/// </summary>
		private readonly List<IRowInfo> _affectedRows = new List<IRowInfo>();

		/// <summary>
		/// Constructor
		/// </summary>
		public CustomColumnContentChangedEventArgs() { }

		/// <summary>
		/// List of affected rows.
		/// This can be empty if column is changed for all rows (eg. new column added).
		/// </summary>
		public List<IRowInfo> AffectedRows
		{
			get { return _affectedRows; }
		}

		/// <summary>
		/// Gets or sets whether all rows are affected rather than just those represented in AffectedRows.
		/// If set to true AffectedRows will be empty.
		/// </summary>
		public bool AllRowsAffected
		{
			get { return _allRowsAffected; }
			set { _allRowsAffected = value; }
		}
	}
}
