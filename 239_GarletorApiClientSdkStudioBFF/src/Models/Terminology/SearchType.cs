/*
 * Matching modes for term search, with NORMAL as the zero default when unset.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public enum SearchType
	{
		NORMAL,
		FUZZY,
		FUZZY_TRI
	}
}
