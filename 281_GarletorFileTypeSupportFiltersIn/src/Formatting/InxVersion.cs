/*
 * Two values: one named version, CS4, and Unknown.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
	public enum InxVersion
	{
		CS4,
		Unknown
	}
}
