/*
 * Keeps rendered report bytes in memory per report Guid for the lifetime of the instance. Adding
 * under an existing Guid replaces the stored bytes, and nothing is ever removed.
 */
using System;
using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports;

public class ReportCacheService : IReportCacheService
{
	private readonly Dictionary<Guid, byte[]> _reportDataCache;

	public bool TryGetCachedReportData(Guid reportGuid, out byte[] cachedData)
	{
		return _reportDataCache.TryGetValue(reportGuid, out cachedData);
	}

	public void AddToCache(Guid reportGuid, byte[] data)
	{
		_reportDataCache[reportGuid] = data;
	}

	public ReportCacheService()
	{
		_reportDataCache = new Dictionary<Guid, byte[]>();
	}
}
