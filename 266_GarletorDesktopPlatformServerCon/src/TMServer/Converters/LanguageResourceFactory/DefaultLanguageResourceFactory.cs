/*
 * Fallback conversion for resource types that have no dedicated factory. The entity's data is sent
 * on unparsed, and only its type is mapped to the REST enum.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    public class DefaultLanguageResourceFactory : RequestLanguageResourceFactory
    {
        public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
        {
            return new RestLanguageResource()
            {
                LanguageResourceId = id,
                CultureName = entity.CultureName,
                Type = LanguageResourceConverter.Convert(entity.Type),
                Data = entity.Data
            };
        }
    }
}
