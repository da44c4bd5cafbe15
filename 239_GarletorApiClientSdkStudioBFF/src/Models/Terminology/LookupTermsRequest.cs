/*
 * Asks for terms in a text segment across termbases, for a source and target language, with a
 * search type, tuning settings and a content type.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class LookupTermsRequest
	{
		public string SegmentText { get; set; }
		public List<string> TermbaseIds { get; set; }
		public string SourceLanguageId { get; set; }
		public string TargetLanguageId { get; set; }
		public SearchType SearchType { get; set; }
		public LookupSettings Settings { get; set; }
		public bool ShowWithoutTranslations { get; set; }
		public LookupContentType ContentType { get; set; }
	}
	/// <summary>
	/// When unset, ContentType falls to INLINE_BCM_JSON, the zero member.
	/// </summary>
	public enum LookupContentType
	{
		INLINE_BCM_JSON,
		BCM_SERVICE_DOCUMENT_REFERENCE
	}
}
