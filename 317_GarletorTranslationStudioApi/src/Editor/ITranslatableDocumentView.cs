namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// This interface represents a translatable document view.
	/// </summary>
	public interface ITranslatableDocumentView : IDocumentView
	{
		/// <summary>
		/// Gets the translatable document view site.
		/// </summary>
		new ITranslatableDocumentViewSite Site { get; }

		/// <summary>
		/// Gets the segment iterator.
		/// </summary>
		/// <param name="continuePastEnd">
		/// Continue past file end state; when a file has been fully translated, the 
		/// translators may continue to edit the affected segments. In that case, a 
		/// non-null segment iterator may keep operating past file end.
		/// </param>
		/// <returns>The segment iterator.</returns>
		ISegmentIterator GetSegmentIterator(bool continuePastEnd);
	}
}
