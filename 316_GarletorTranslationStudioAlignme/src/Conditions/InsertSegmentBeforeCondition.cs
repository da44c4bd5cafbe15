/*
 * Insert-segment condition that passes true to its base; the After variant passes false.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	internal class InsertSegmentBeforeCondition : InsertSegmentCondition
	{
		public InsertSegmentBeforeCondition()
			: base(true)
		{
		}
	}
}
