/*
 * Contract for turning a LanguageResourceEntity and a Guid into the RestLanguageResource model
 * used by the TM service API client.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using GARLETOR.ApiClientSDK.GS.Models.TmService;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
	public interface IRequestLanguageResourceFactory
	{
		RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id);
	}
}
