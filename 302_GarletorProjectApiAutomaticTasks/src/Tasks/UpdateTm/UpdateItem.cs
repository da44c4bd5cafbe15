/*
 * Groups a translation unit with a bilingual segment pair, a context flag and a translation hash,
 * held in public unchecked fields.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.UpdateTm
{
	internal class UpdateItem
	{
		public TranslationUnit TranslationUnit;
		public bool IsContext;
		public int TranslationHash;
		public ISegmentPair SegmentPair;
	}
}
