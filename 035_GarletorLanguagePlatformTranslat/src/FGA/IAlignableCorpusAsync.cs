using Garletor.Core.FineGrainedAlignment;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// An alignable corpus is the primary data structure that holds the alignment data and all supporting
	/// information. 
	/// </summary>
	internal interface IAlignableCorpusAsync : IAlignableCorpus
	{
		/// <summary>
		/// Returns a task so callers can read this corpus's aligner settings without blocking.
		/// </summary>
		Task<AlignerDefinition> GetAlignerDefinitionAsync();
	}
}
