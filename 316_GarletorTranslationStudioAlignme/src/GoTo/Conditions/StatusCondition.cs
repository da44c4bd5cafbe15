using Garletor.Core.Processing.Alignment.Core;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions
{
    /// <summary>
    /// It validates, if an alignment is confirmed or
    /// has it not.
    /// Default, every status is valid.
    /// It verifies only if a property status has been specified    
    /// </summary>
    public class StatusCondition : IGoToAlignmentCondition
    {
        /// <summary>
        /// Checks if an alignment is confirmed, depends on the given data
        /// </summary>
        /// <param name="matchData">Given data all properties are optional - query model</param>
        /// <param name="alignmentData">Alignment's data</param>
        /// <returns>boolean value</returns>
        public bool Check(GoToModel matchData, AlignmentData alignmentData)
        {
            // A null status means no filter; otherwise the confirmed flag must equal the requested
            // value.
            return matchData.AlignmentConfirmed == null ||
                   matchData.AlignmentConfirmed == alignmentData.Confirmed;
        }
    }
}
