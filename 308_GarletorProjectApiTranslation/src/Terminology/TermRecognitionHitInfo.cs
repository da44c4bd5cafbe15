using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.ProjectApi.Translation.Terminology
{
	/// <summary>
	/// Pairs a term recognition hit with the content range it was found in, so the editor can mark
	/// that span; both values are fixed at construction.
	/// </summary>
	public class TermRecognitionHitInfo
	{
		private readonly TermRecognitionHit _hit;
		private readonly ContentRange _range;

		public TermRecognitionHitInfo(TermRecognitionHit hit, ContentRange range)
		{
			_hit = hit;
			_range = range;
		}

		public TermRecognitionHit Hit
		{
			get { return _hit; }
		}

		public ContentRange Range
		{
			get { return _range; }
		}
	}
}
