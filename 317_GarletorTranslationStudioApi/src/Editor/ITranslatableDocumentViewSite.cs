namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface defines a translatable document view site.
	/// </summary>
	public interface ITranslatableDocumentViewSite : IDocumentViewSite
	{
		/// <summary>
		/// Gets the translatable document.
		/// </summary>
		new ITranslatableDocument Document { get; }
	}
}
