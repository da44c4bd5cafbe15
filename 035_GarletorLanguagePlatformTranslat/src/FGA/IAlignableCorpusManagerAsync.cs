using Garletor.Core.FineGrainedAlignment;
using System.Threading.Tasks;
 
namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// This is the main entry point to work with alignable corpus - it  provides typical data access methods.
	/// </summary>
	internal interface IAlignableCorpusManagerAsync : IAlignableCorpusManager
	{
        /// <summary>
        /// Get the alignable corpus for that particular id.
        /// </summary>
        Task<IAlignableCorpusAsync> GetAlignableCorpusAsync(AlignableCorpusId id);
    }
}
