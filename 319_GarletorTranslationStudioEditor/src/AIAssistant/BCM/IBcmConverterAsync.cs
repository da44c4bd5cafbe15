using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Threading.Tasks;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
	/// <summary>
	/// Provides methods for asynchronously converting between Translation Units (TU), BCM document (BcmDocument), and segments of bilingual document (ISegments)
	/// </summary>
	public interface IBcmConverterAsync
    {
		/// <summary>
		/// Conversions run asynchronously; callers must await them before using the results.
		/// </summary>
		Task<Fragment> ConvertToFragmentAsync(TranslationUnit tu);
		Task<ISegment[]> ConvertToBilingualAsync(Document document);
		/// <summary>
		/// Several translation units are combined into one BCM document.
		/// </summary>
		Task<Document> ConvertToDocumentAsync(TranslationUnit[] tus);
	}
}
