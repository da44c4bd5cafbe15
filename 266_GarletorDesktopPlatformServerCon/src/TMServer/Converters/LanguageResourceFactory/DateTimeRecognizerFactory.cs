/*
 * Builds a date/time recognizer request from a stored language resource. The entity's binary data
 * is parsed into a date/time FST, and its patterns are placed into the definition.
 * LanguageResourceFactory sends the short date, long date, short time and long time types here.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Core.LanguageProcessing;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    public class DateTimeRecognizerFactory : RequestLanguageResourceFactory
    {
        public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
        {
            // The patterns are assigned directly, with no converter call, unlike the currency,
            // measurement and number factories.
            DateTimeFSTEx fst = DateTimeFSTEx.FromBinary(entity.Data);
            return new RecognizerResourceRequest<DateTimeRecognizerDefinition>()
            {
                LanguageResourceId = id,
                CultureName = entity.CultureName,
                Type = RestLanguageResourceType.DateTimeRecognizer,
                Definition = new DateTimeRecognizerDefinition()
                {
                    Patterns = fst.Patterns
                }
            };
        }
    }
}
