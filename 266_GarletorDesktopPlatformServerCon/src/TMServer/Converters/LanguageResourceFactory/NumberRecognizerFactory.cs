/*
 * Builds a number recognizer request from a stored language resource. The entity's binary data is
 * parsed into a number FST, and its separator combinations are converted into the request
 * definition, together with the given id and culture name.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Core.LanguageProcessing;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    public class NumberRecognizerFactory : RequestLanguageResourceFactory
    {
        public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
        {
            // The request carries only the converted separator combinations from the parsed data,
            // not the bytes themselves.
            NumberFSTEx fst = NumberFSTEx.FromBinary(entity.Data);
            return new RecognizerResourceRequest<NumberRecognizerDefinition>()
            {
                LanguageResourceId = id,
                CultureName = entity.CultureName,
                Type = RestLanguageResourceType.NumberRecognizer,
                Definition = new NumberRecognizerDefinition()
                {
                    SeparatorCombinations = LanguageResourceConverter.Convert(fst.SeparatorCombinations)
                }
            };
        }

    }
}
