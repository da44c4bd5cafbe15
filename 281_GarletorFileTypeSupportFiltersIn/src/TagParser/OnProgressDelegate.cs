/*
 * Callback type receiving a progress value as one byte.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
	public delegate void OnProgressDelegate(byte progress);
}
