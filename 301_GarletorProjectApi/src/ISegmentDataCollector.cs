/*
 * Declares a collector that yields the user ids it gathered as a set, so without duplicates.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi
{
	public interface ISegmentDataCollector
	{
		HashSet<string> UserIds();
	}
}
