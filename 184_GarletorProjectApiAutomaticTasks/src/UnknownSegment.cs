/*
 * Holds a source segment with a string id, a score and a frequency. The constructor overwrites the
 * zero initializers, and all four values remain settable afterwards.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    internal class UnknownSegment
    {
        public UnknownSegment(string guid, int score, int frequency, ISegment sourceSegment)
        {
            Id = guid;
            Score = score;
            Frequency = frequency;
            SourceSegment = sourceSegment;
        }

        #region Properties

        public int Frequency { get; set; } = 0;

        public int Score { get; set; } = 0;

        public string Id { get; set; }

        public ISegment SourceSegment { get; set; }
        #endregion
    }
}
