namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Event for enabling/disabling routing of restoration events for DataListColumn
	/// </summary>
	public delegate void DataListRestoringStateEventHandler(object sender, DataList.RestoringStateEventArgs restoringStateEventArgs);
}
