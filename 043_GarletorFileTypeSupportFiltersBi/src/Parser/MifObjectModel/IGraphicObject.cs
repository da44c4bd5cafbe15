/*
 * A message in the MIF model for a graphic object, with settable top and left offsets as doubles.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
	internal interface IGraphicObject : IMessage
	{
		double TopOffset { get; set; }
		double LeftOffset { get; set; }
	}
}
