/*
 * Routes a language resource entity to the factory registered for its type. Types with no entry in
 * the map go to DefaultLanguageResourceFactory, which sends the raw data. The map is built once
 * for each instance and reused on every call.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.Core.Resources;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory
{
    public class LanguageResourceFactory : RequestLanguageResourceFactory
    {
        /// <summary>
        /// The four short/long date and time types each have their own DateTimeRecognizerFactory
        /// instance, and all four behave the same. To add a recognizer type, register it here.
        /// Without an entry, the type falls through to the default factory.
        /// </summary>
        private readonly Dictionary<LanguageResourceType, IRequestLanguageResourceFactory> _languageResourceDictionaries =
            new Dictionary<LanguageResourceType, IRequestLanguageResourceFactory>()
            {
                {LanguageResourceType.NumberFSTEx, new NumberRecognizerFactory()  },
                {LanguageResourceType.CurrencyFSTEx,new CurrencyRecognizerFactory()  },
                {LanguageResourceType.MeasurementFSTEx, new MeasurementsRecognizerFactory()  },
                {LanguageResourceType.ShortDateFSTEx,new DateTimeRecognizerFactory() },
                {LanguageResourceType.LongDateFSTEx,new DateTimeRecognizerFactory() },
                {LanguageResourceType.ShortTimeFSTEx,new DateTimeRecognizerFactory() },
                {LanguageResourceType.LongTimeFSTEx, new DateTimeRecognizerFactory() },
                {LanguageResourceType.SegmentationRules, new SegmentationRulesResourceFactory() }
            };

        public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
        {
            // entity.Type must hold a value. For example, LongTimeFSTEx finds the date/time
            // factory, while a type that is not in the map takes the else branch.
            if (_languageResourceDictionaries.ContainsKey(entity.Type.Value))
            {
                var factory = _languageResourceDictionaries[entity.Type.Value];
                return factory.GetLanguageResource(entity, id);
            }
            else
            {
                // A new default factory is created on each fallback call, because it keeps no
                // state.
                var defaultFactory = new DefaultLanguageResourceFactory();
                return defaultFactory.GetLanguageResource(entity, id);
            }
        }

    }
}
