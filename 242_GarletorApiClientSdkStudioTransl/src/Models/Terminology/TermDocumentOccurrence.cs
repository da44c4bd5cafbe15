/*
 * Pairs a TermDocument with lists of start and end offsets.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class TermDocumentOccurrence
    {
        public TermDocument TermDocument { get; set; }

        public List<int> StartOffsets { get; set; }

        public List<int> EndOffsets { get; set; }
    }

}
