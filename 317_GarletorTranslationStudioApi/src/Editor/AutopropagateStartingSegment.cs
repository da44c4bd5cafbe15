/*
 * Lists where auto-propagation starts; NextUntranslatedSegment is an alias that shares
 * NextSegment's value, 1.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
	public enum AutopropagateStartingSegment
	{
		FirstSegment = 0,
		NextSegment,
		NextUntranslatedSegment = NextSegment
	}
}
