namespace Garletor.Platform.UI.DataListControl
{
	public partial class DataListViewsDialog
	{
		/// <summary>
		/// The list whose views the dialog manages; set before the dialog is shown.
		/// </summary>
		public DataList DataList { get; set; }
	}
}
