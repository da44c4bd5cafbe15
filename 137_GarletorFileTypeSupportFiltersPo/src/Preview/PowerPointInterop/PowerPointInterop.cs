namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
	/// <summary>
	/// Passes the new Selection to the handler. WindowSelectionChanged below carries no arguments.
	/// </summary>
	public delegate void WindowSelectionChangeHandler(Selection selection);
	/// <summary>
	/// Occurs when the selection of the Microsoft PowerPoint application window has changed.
	/// </summary>
	public delegate void WindowSelectionChanged();
}
