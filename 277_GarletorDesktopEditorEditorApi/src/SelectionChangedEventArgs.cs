namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// Contains and understands all the significant information about an EditControl control's SelectionChanged event.
	/// </summary>
	public class SelectionChangedEventArgs : EditControlEventArgs
	{
	}
}
