/*
 * Declares delegate signatures for DataList events, button clicks and cell editor saves, plus
 * enums for New and Edit dialog modes and Click and DoubleClick edit actions. The cancel delegate
 * passes its flag by reference, so handlers can change it.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public delegate void ButtonClickEventHandler(Button sender, Platform.Buttons buttonType);

    public delegate void DataListEventHandler(DataList sender);
	public delegate void DataListRowEventHandler(DataList sender, DataListRow row);
	public delegate void DataListCancelEventHandler(DataList sender, ref bool cancel);
	public delegate void DataListSaveDataEventHandler(IDataListCellEditor editor);

	internal delegate void UpdateDelegate();

	public enum DataListCustomizeDialogMode: int
	{
		New,
		Edit,
	}

	public enum EditAction
	{
		Click,
		DoubleClick
	}
}
