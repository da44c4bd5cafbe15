/*
 * Insert-segment condition that passes false to its base; the Before variant passes true.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	internal class InsertSegmentAfterCondition : InsertSegmentCondition
	{
		public InsertSegmentAfterCondition()
			: base(false)
		{
		}
	}
}
