/*
 * Declares one test of an AlignmentData against the criteria in a GoToModel. An implementation
 * returns true when the alignment matches.
 */
using Garletor.Core.Processing.Alignment.Core;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions
{
	/// <summary>
	/// Condition interface for GoToAlignment.
	/// </summary>
	public interface IGoToAlignmentCondition
	{
		bool Check(GoToModel matchData, AlignmentData alignmentData);
	}
}
