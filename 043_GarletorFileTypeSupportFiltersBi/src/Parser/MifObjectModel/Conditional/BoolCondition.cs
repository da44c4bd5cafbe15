/*
 * Pairs a condition expression string with an active flag.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional
{
	internal class BoolCondition
	{
		public string Expression { get; set; }

		public bool Active { get; set; }
	}
}
