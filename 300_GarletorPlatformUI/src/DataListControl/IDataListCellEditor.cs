using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Defines methods and events that need to be supported by a cell editor for the Data List control.
    /// </summary>
    public interface IDataListCellEditor
    {
        /// <summary>
        /// This event is used to notify the Data List when the cell editor wants to
        /// commit all changes and update the value it manages.
        /// </summary>
        event DataListSaveDataEventHandler SaveData;

        /// <summary>
        /// This method is called when the Data List wants to start editing a cell.
        /// </summary>
        /// <param name="list">The Data List hosting the cell editor</param>
        /// <param name="row">The parent row of the by the list managed cell</param>
        /// <param name="column">The parent column of the by the list managed cell</param>
        /// <param name="data"></param>
        /// <returns>Returns a Control that will be displayed in the corresponding cell and serves as the editor control.</returns>
        Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data);

        /// <summary>
        /// This function is supposed to finish up any editing in the editor control.
        /// </summary>
        /// <returns>Returns true if the editing was sucessfully completed. Returns false if the editt operation was not successful.</returns>
        bool FinishEditing();

        /// <summary>
        /// This function has to return the new value with which the original value is repalced in the Data List.
        /// The object has to be of same type as the original value was.
        /// </summary>
        /// <returns>Returns the new value for the managed cell</returns>
        object GetValue();

        /// <summary>
        /// Sets the value managed by the cell editor.
        /// </summary>
        /// <param name="value">The value for the managed cell</param>
        void SetValue(object value);

        /// <summary>
        /// This functions is called when the editor control is closed. If the editing is finsihed using the
        /// FinishEditing() method this function is not supposed to do anything.
        /// </summary>
        void CancelEditing();
    }
}
