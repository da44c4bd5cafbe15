/*
 * Caches one Studio BFF service per tenant: GetStudioBFFService returns null for a blank tenant,
 * reuses a cached service, or builds one through the language cloud service and caches it only if
 * building succeeded.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchService.Common;
using Garletor.BestMatchServiceStudioIntegration.Common;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration;

public class StudioBffServiceBuilder : IStudioBffServiceBuilder
{
	private readonly ILanguageCloudService _languageCloudService;
	private readonly ILogger<StudioBffServiceBuilder> _logger;

	public StudioBffServiceBuilder(ILanguageCloudService languageCloudService, ILogger<StudioBffServiceBuilder> logger)
	{
		_languageCloudService = languageCloudService;
		_logger = logger;
		StudioBffServices = new Dictionary<string, IStudioBFFService>();
	}

	public Dictionary<string, IStudioBFFService> StudioBffServices { get; private set; }

	public IStudioBFFService GetStudioBFFService(string tenant)
	{
		if(string.IsNullOrWhiteSpace(tenant))
		{
			return null;
		}

		// Keys use the dictionary's default ordinal comparison, so tenants that differ only in
		// case get separate services.
		if(StudioBffServices.TryGetValue(tenant, out var studioBffService))
		{
			return studioBffService;
		}

		return AddNewBffServiceToDictionary(tenant);
	}

	private IStudioBFFService AddNewBffServiceToDictionary(string tenant)
	{
		var studioBffService = CreateStudioBFFService(tenant);
		if(studioBffService is not null)
		{
			StudioBffServices.Add(tenant, studioBffService);
		}

		return studioBffService;
	}

	/// <summary>
	/// A build failure is logged and yields null, which is not cached, so the next call for that
	/// tenant tries again.
	/// </summary>
	private StudioBFFService CreateStudioBFFService(string tenant)
	{
		try
		{
			return _languageCloudService.Build<StudioBFFService>(AuthorizationHandler.Bearer
				, new MultiTenantInfo(_languageCloudService.ApiContext, tenant));
		}
		catch(Exception e)
		{
			_logger.LogError(e, "Error creating BFF Service!");
			return null;
		}
	}
}
