/*
 * Immutable aligner settings: a token-string threshold checked once in the constructor, and a
 * matrix-filtering flag that defaults to true when callers leave it out.
 */
namespace Garletor.Core.FineGrainedAlignment
{
    public class AlignerSettings
    {
        public AlignerSettings(uint combinedUniqueTokenStringThreshold, bool useTuFilteredMatrix = true)
        {
            // The parameter is unsigned, so this check rejects only zero; every value from 1
            // upward is accepted.
            if (combinedUniqueTokenStringThreshold < 1)
            {
                throw new System.ArgumentOutOfRangeException("combinedUniqueTokenStringThreshold", "Value must be greater than 0!");
            }

            CombinedUniqueTokenStringThreshold = combinedUniqueTokenStringThreshold;
            UseTuFilteredMatrix = useTuFilteredMatrix;
        }

        public uint CombinedUniqueTokenStringThreshold { get; }

        public bool UseTuFilteredMatrix { get; }
    }
}
