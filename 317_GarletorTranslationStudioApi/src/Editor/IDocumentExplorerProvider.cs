namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides the information required to instantiate a custom document explorer.
	/// </summary>
	public interface IDocumentExplorerProvider
	{
		/// <summary>
		/// Gets an <see cref="IDocumentExplorer"/> to receive notifications from and associate actions with
		/// <see cref="IDocument"/>s.
		/// </summary>
		IDocumentExplorer DocumentExplorer { get; }

		/// <summary>
		/// Initializes the <see cref="IDocumentExplorerProvider"/>.
		/// </summary>
		/// <param name="documentExplorer">An <see cref="IDocumentExplorer"/> that is required by this
		/// <see cref="IDocumentExplorerProvider"/>.</param>
		void Initialize(IDocumentExplorer documentExplorer);
	}
}
