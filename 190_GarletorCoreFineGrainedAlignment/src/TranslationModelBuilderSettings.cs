/*
 * Settings for building a translation model, holding a minimum sample size. The constructor
 * rejects negative sizes, and Default supplies a size of 5000.
 */
using System;

namespace Garletor.Core.FineGrainedAlignment
{
    public class TranslationModelBuilderSettings
    {
        private const int DefaultMinModelSampleSize = 5000;
        
        public TranslationModelBuilderSettings(int minModelSampleSize)
        {
            // Only negative values are rejected, so zero is a valid minimum.
            if (minModelSampleSize < 0)
            {
                throw new ArgumentOutOfRangeException("minModelSampleSize");
            }

            MinModelSampleSize = minModelSampleSize;
        }

        public int MinModelSampleSize { get; }
        
        /// <summary>
        /// Builds a new instance on every access rather than sharing a cached one.
        /// </summary>
        public static TranslationModelBuilderSettings Default => new TranslationModelBuilderSettings(DefaultMinModelSampleSize);
    }
}
