/*
 * Places a term document within text using lists of start and end offsets.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermDocumentOccurrence
	{
		public TermDocument TermDocument { get; set; }
		public List<int> StartOffsets { get; set; }
		public List<int> EndOffsets { get; set; }
	}
}
