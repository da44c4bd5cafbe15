/*
 * Lists ut tag positions; Standalone, being zero, is the default.
 */
namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
	public enum UtTagPositionType
	{
		Standalone = 0,
		Start,
		End,
		Unknown
	}
}
