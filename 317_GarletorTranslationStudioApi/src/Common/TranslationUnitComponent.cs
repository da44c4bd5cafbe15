/*
 * Names one part of a translation unit: none, the source segment or the target segment.
 */
namespace Garletor.TranslationStudio.Api.Common
{
	public enum TranslationUnitComponent
	{
		None = 0,
		SourceSegment,
		TargetSegment
	}
}
