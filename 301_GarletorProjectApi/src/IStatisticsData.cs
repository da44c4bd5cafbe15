/*
 * Declares a guid-identified statistics record with total confirmation statistics and per-document
 * statistics data.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IStatisticsData
	{
		Guid Guid { get; }

		IConfirmationStatistics TotalConfirmationStatistics { get; }

		IEnumerable<IDocumentStatisticsData> DocumentStatisticsData { get; }
	}
}
