/*
 * Supplies the string written into the timestamp attributes on each call.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
	internal interface ITimestampProvider
	{
		string GetTimestamp();
	}
}
