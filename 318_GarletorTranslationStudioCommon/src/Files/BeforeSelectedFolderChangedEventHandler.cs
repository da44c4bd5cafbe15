namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// Occurs before the selected folder changes
	/// </summary>
	public delegate void BeforeSelectedFolderChangedEventHandler(object sender, BeforeSelectedFolderChangedEventArgs e);
}
