using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Common.Files.Preview
{
	/// <summary>
	/// Defines an interface for creating/retrieving <see cref="IBilingualDocument"/> objects
	/// </summary>
	public interface IBilingualDocumentFactory
	{
		/// <summary>
		/// Gets a bilingual document
		/// </summary>
		/// <returns></returns>
		IBilingualDocument GetBilingualDocument();
	}
}
