using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions
{
    /// <summary>
    /// Composite of alignment conditions 
    /// </summary>
    public class GoToAlignmentConditionComposite : IGoToAlignmentCondition
    {
        private readonly IList<IGoToAlignmentCondition> _conditions;

        public GoToAlignmentConditionComposite(IList<IGoToAlignmentCondition> conditions)
        {
            // An empty list is allowed and makes Check return true for every alignment.
            _conditions = conditions ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// Execute every condition in the list to check if they are valid
        /// </summary>
        /// <param name="matchData">Search criteria</param>
        /// <param name="alignmentData">Alignment data</param>
        /// <returns>boolean value</returns>
        public bool Check(GoToModel matchData, AlignmentData alignmentData)
        {
            // All conditions must pass. All stops at the first false, so conditions later in the
            // list are not evaluated for that alignment.
            return _conditions.All(c => c.Check(matchData, alignmentData));
        }
    }
}
