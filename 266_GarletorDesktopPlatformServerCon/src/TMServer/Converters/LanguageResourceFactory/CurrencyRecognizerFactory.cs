/*
 * Builds a currency recognizer request from a stored language resource. The entity's binary data
 * is parsed into a currency FST, and its currency formats are converted into the request
 * definition. The request also carries the given id and the entity's culture name.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Core.LanguageProcessing;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    public class CurrencyRecognizerFactory : RequestLanguageResourceFactory
    {
        public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
        {
            // The data is parsed before the request object is built. If FromBinary cannot read the
            // data, no request is produced.
            CurrencyFSTEx fst = CurrencyFSTEx.FromBinary(entity.Data);
            return new RecognizerResourceRequest<CurrencyRecognizerDefinition>()
            {
                LanguageResourceId = id,
                CultureName = entity.CultureName,
                Type = RestLanguageResourceType.CurrencyRecognizer,
                Definition = new CurrencyRecognizerDefinition()
                {
                    CurrencyFormats = LanguageResourceConverter.Convert(fst.CurrencyFormats)
                }
            };
        }
    }
}
