/*
 * Builds a measurement recognizer request from a stored language resource. The entity's binary
 * data is parsed into a measurement FST, and its unit definitions are converted into the request
 * definition, along with the id and culture name.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Core.LanguageProcessing;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    internal class MeasurementsRecognizerFactory : RequestLanguageResourceFactory
    {
        public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
        {
            // Parsing comes first. The definition is filled only from the parsed FST, and the raw
            // data is not copied into the request.
            MeasureFSTEx fst = MeasureFSTEx.FromBinary(entity.Data);
            return new RecognizerResourceRequest<MeasurementRecognizerDefinition>()
            {
                LanguageResourceId = id,
                CultureName = entity.CultureName,
                Type = RestLanguageResourceType.MeasurementRecognizer,
                Definition = new MeasurementRecognizerDefinition()
                {
                    UnitDefinitions = LanguageResourceConverter.Convert(fst.UnitDefinitions)
                }
            };
        }
    }
}
