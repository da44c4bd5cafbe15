/*
 * Internal two-way choice of break kind: EBreak or Default.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
	internal enum BreakType
	{
		EBreak,
		Default
	}
}
