/*
 * Pairs a term recognition hit with the content range it covers; both are set once in the
 * constructor and exposed only through read-only properties.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.MultiTerm.Client.TerminologySearch;

namespace Garletor.TranslationStudio.Api.Implementation.Editor
{
	public class TermRecognitionHitInfo
	{
		private ITermRecognitionHit _hit;
		private ContentRange _range;
        
		public TermRecognitionHitInfo(ITermRecognitionHit hit, ContentRange range)
		{
			_hit = hit;
			_range = range;
		}
		
		public ITermRecognitionHit Hit
		{
			get { return _hit; }
		}
		
		public ContentRange Range
		{
			get { return _range; }
		}
	}
}
