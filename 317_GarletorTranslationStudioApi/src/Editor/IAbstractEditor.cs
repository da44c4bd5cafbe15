using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This base interface defines the members which must be provided for all editor
	/// implementations.
	/// </summary>
	public interface IAbstractEditor
	{
		/// <summary>
		/// Gets the unique identifier for the editor.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the name of the editor.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets a description for the editor.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// This method is called once by the editor infrastructure. It provides a 
		/// reference to the editor service instance and the service context. Use this
		/// reference to register command bars specific for this editor as well as
		/// load and save settings.
		/// </summary>
		/// <param name="editorService">A reference to the editor services instance.</param>
		/// <param name="settings">A node in the settings tree.</param>
		void Init(IEditorService editorService, ISettingsGroup settings);

		/// <summary>
		/// This method is called by the editor infrastructure when the editor is unloaded. 
		/// </summary>
		/// <param name="settings">A node in the settings tree.</param>
		void SaveState(ISettingsGroup settings);

		/// <summary>
		/// Returns whether or not this editor supports the document associated with the
		/// specified descriptor.
		/// </summary>
		/// <param name="descriptor">The document descriptor.</param>
		/// <returns>Whether or not the editor supports the document.</returns>
		bool SupportsDocument(IDocumentDescriptor descriptor);

		/// <summary>
        /// Gets the default editor configuration.
        /// </summary>
        IEditorConfiguration DefaultConfiguration { get; }

        /// <summary>
        /// Gets the list of editor configurations.
        /// </summary>
        EditorConfigurationCollection Configurations { get; }
    }
}
