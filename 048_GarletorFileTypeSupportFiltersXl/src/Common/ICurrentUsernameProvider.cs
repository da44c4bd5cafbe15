/*
 * The registry's username attribute consumer calls this for its value.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
	internal interface ICurrentUsernameProvider
	{
		string GetCurrentUsername();
	}
}
