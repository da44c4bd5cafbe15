/*
 * Holds one condition's tag, colors, style and state as raw strings, and travels as a routing
 * message.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional
{
	internal class Condition : RoutesInfrastructure.IMessage
	{
		public string Tag { get; set; }
		public string TextColor { get; set; }
		public string BackgroundColor { get; set; }
		public string CStyle { get; set; }
		public string CState { get; set; }
	}
}
