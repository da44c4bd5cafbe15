namespace Garletor.Platform.UI.DataListControl
{
	public partial class DataListColumnChooser
	{
		/// <summary>
		/// The list whose columns the chooser shows; set before the control loads.
		/// </summary>
		public DataList DataList { get; set; }
	}
}
