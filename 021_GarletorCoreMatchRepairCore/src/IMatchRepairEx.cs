using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;

using Garletor.Core.FineGrainedAlignment.Core;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.MatchRepair.Core
{
    /// <summary>
    /// The exception that is thrown if there is a problem in doing a match repair.
    /// </summary>
    [Serializable]
    public class MatchRepairException : System.Exception
    {
        /// <summary>
        /// Create a new MatchRepairException.
        /// </summary>
        /// <param name="msg">The exception message.</param>
        public MatchRepairException(string msg) : base(msg)
        {

        }

        /// <summary>
        /// Create a new MatchRepairException.
        /// </summary>
        public MatchRepairException() : base()
        {

        }

        /// <summary>
        /// Constructor for creating a new MatchRepairException.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public MatchRepairException(string message, Exception innerException) : base(message, innerException)
        {

        }

        /// <summary>
        /// Constructor to support serialisation.
        /// </summary>
        /// <param name="info">The serialisation information.</param>
        /// <param name="context">The target streaming context.</param>
        protected MatchRepairException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }

    /// <summary>
    /// A translation-source that returns <see cref="TranslationSourceProposal"/> objects
    /// asynchronously.
    /// </summary>
    public interface ITranslationSourceAsync
    {
        /// <summary>
        /// Additional details about the translation source.
        /// </summary>
        TranslationSourceDetails Details { get; }

        /// <summary>
        /// Get zero, one or more translations for the given source tokens asynchronously.
        /// </summary>
        /// <param name="sourceTokens">The source tokens.</param>
        /// <param name="purpose">The purpose of the translation lookup.</param>
        /// <param name="completeTranslationsOnly">Whether to only return complete translations.</param>
        /// <returns>A <see cref="Task"/> that that represents the asynchronous operation, holding 
        /// zero, one or more translations as <see cref="TranslationSourceProposal"/> objects.</returns>
        Task<List<TranslationSourceProposal>> GetTranslationsAsync(List<Token> sourceTokens,
            TranslationPurpose purpose, bool completeTranslationsOnly);
    }

    /// <summary>
    /// Implementors of this class are able to prepare a match repair in a thread-safe manner and independently of the 
    /// current state of the match repairer.
    /// </summary>
    public interface IDeferredMatchRepairerAsync : IMatchRepairer
    {
        /// <summary>
        /// Begin preparing a repair of a proposal pair asynchronously.
        /// </summary>
        /// <param name="docSegment">The source document segment.</param>
        /// <param name="proposalSource">The source-side of the proposal translation memory entry.</param>
        /// <param name="proposalTarget">The target-side of the proposal translation memory entry.</param>
        /// <param name="alignmentData">The valid alignment data for the source TM entry.</param>
        /// <param name="settings">The settings used to control the match repair computation.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation, holding
        /// any results required for concluding this repair.</returns>
        Task<DeferredPreparationResults> BeginPrepareRepairsAsync(Segment docSegment, Segment proposalSource, Segment proposalTarget,
            LiftAlignedSpanPairSet alignmentData, MatchRepairSettings settings);

        /// <summary>
        /// Complete match repair processing.
        /// </summary>
        /// <param name="results">The previously returned results.</param>
        /// <returns>A new task representing the asynchronous end repairs operation.</returns>
        Task<List<RepairOperationDetails>> EndPrepareRepairsAsync(DeferredPreparationResults results);
    }
}
