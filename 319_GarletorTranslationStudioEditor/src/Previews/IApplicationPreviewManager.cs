namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// The previews shown in the file type's preview applications, outside the editor.
	/// </summary>
	public interface IApplicationPreviewManager : IPreviewManager
	{
	}
}
