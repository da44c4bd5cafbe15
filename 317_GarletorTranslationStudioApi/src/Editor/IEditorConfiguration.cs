namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface defines an editor configuration.
	/// </summary>
	public interface IEditorConfiguration
	{
		/// <summary>
		/// Gets the identifier of the configuration.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the editor.
		/// </summary>
		IAbstractEditor Editor { get; }
	}
}
