/*
 * Declares extraction of the user ids of a single segment as a list, unlike the collector's set.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi
{
	public interface ISegmentProcessor
	{
		IList<string> GetUserIds(ISegment segment);
	}
}
