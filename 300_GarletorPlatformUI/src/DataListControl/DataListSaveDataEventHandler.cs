

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// The editor passes itself, so the list can read its value through GetValue.
    /// </summary>
    public delegate void DataListSaveDataEventHandler(IDataListCellEditor editor);
}
