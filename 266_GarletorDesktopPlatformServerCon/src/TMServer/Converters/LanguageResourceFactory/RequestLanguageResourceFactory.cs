/*
 * Base type for every language resource factory. Each subclass maps one entity and id to a REST
 * language resource.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    public abstract class RequestLanguageResourceFactory : IRequestLanguageResourceFactory
    {
        public abstract RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id);
    }
}
