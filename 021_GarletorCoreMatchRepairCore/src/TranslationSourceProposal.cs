using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using System.Collections.Generic;

namespace Garletor.Core.MatchRepair.Core
{
    /// <summary>
    /// A class capturing a repair operation proposal
    /// </summary>
    public class TranslationSourceProposal
    {
        /// <summary>
        /// Source span to replace
        /// </summary>
        public LiftSpan SourceTokenSpan { get; set; }

        /// <summary>
        /// Replacement
        /// </summary>
        public List<Token> Translation { get; set; }

        /// <summary>
        /// Proposal confidence
        /// </summary>
        public double Confidence { get; set; }

        /// <summary>
        /// Proposal score
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// The prepared collection of aligned source/target span pairs
        /// captured within a single set.
        /// </summary>
        private LiftAlignedSpanPairSet AlignmentData { get; set; }

        /// <summary>
        /// Further details of the proposal, set independently of the span, translation, confidence
        /// and score above; nothing here initializes it, so it stays null until a caller assigns a
        /// value.
        /// </summary>
        public TranslationSourceDetails Details { get; set; }
    }
}
