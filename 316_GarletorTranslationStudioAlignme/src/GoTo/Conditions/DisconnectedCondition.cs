using Garletor.Core.Processing.Alignment.Core;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions
{
    /// <summary>
    /// When disconnected alignments are searched, neither a status
    /// nor a quality may be specified
    /// </summary>
    public class DisconnectedCondition : IGoToAlignmentCondition
    {
        /// <summary>
        /// Checks whether the search criteria are valid for disconnected alignments
        /// </summary>
        /// <param name="matchData">Data model</param>
        /// <param name="alignmentData">Alignment's data</param>
        /// <returns>boolean value</returns>
        public bool Check(GoToModel matchData, AlignmentData alignmentData)
        {
            // This depends only on the search criteria, never on the alignment itself, so either
            // every alignment passes or none does.
            var isAlignmentDisconnected = matchData.AlignmentConnection == AlignmentConnection.Disconnected;
            var hasAlignmentAnyStatusAndQuality = matchData.AlignmentQuality == null &&
                                                  matchData.AlignmentConfirmed == null;
            // Example: disconnected with quality Good gives false for every alignment, so the jump
            // finds nothing.
            return !isAlignmentDisconnected || hasAlignmentAnyStatusAndQuality;
        }
    }
}
