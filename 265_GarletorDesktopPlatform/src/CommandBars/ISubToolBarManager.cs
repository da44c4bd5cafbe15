namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// To display related toolbars as part of a primary toolbar
	/// </summary>
	public interface ISubToolBarManager : IToolBarManager
	{
		/// <summary>
		/// To show and hide the sub-toolbar manager
		/// </summary>
		bool VisibleInParent { get; set; }
	}
}
