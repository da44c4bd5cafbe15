/*
 * Pairs a TermDocument with the start and end offset lists read from JSON; nothing here requires
 * the two lists to have the same length.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
	public class TermDocumentOccurrence
	{
		[JsonProperty(PropertyName = "termDocument")]
		public TermDocument TermDocument { get; set; }

		[JsonProperty(PropertyName = "startOffsets")]
		public List<int> StartOffsets { get; set; }

		[JsonProperty(PropertyName = "endOffsets")]
		public List<int> EndOffsets { get; set; }
	}
}
