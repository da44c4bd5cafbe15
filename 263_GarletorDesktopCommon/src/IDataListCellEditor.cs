using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Provides an editor control for cells in the data list.
	/// </summary>
	public interface IDataListCellEditor
	{
		/// <summary>
		/// Raised by the editor with itself so the list can read the edited value.
		/// </summary>
		event DataListSaveDataEventHandler SaveData;

		/// <summary>
		/// Returns the control that edits one cell, given its current data.
		/// </summary>
		Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data);

		/// <summary>
		/// The bool result reports whether editing could be finished.
		/// </summary>
		bool FinishEditing();

		object GetValue();

		void SetValue(object value);

		void CancelEditing();
	}
}
