using Garletor.Core.Processing.Alignment.Core;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions
{
    /// <summary>
    /// It validates, if an alignment has a specific quality
    /// or has it not.
    /// Default, every quality is valid.
    /// It verifies only if a property quality has been specified
    /// </summary>
    public class QualityCondition : IGoToAlignmentCondition
    {
        /// <summary>
        /// Checks if an alignment has the requested quality, depends on the given data
        /// </summary>
        /// <param name="matchData">Given data all properties are optional - query model</param>
        /// <param name="alignmentData">Alignment's data</param>
        /// <returns>boolean value</returns>
        public bool Check(GoToModel matchData, AlignmentData alignmentData)
        {
            // A null quality means no filter; otherwise the alignment must have exactly the
            // requested quality.
            return matchData.AlignmentQuality == null ||
                   matchData.AlignmentQuality.Value == alignmentData.Quality;
        }
    }
}
