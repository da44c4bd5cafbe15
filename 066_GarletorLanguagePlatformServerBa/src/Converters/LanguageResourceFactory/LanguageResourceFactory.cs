/*
 * Routes each stored language resource to the factory for its type, falling back to a plain copy
 * for unmapped types. Each recognizer factory parses the binary data into a typed definition,
 * while segmentation rules and the default path pass the bytes as they are.
 */
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.TmService.Sdk.Model;
using System;
using System.Collections.Generic;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
	/// <summary>
	/// Factory to return different request based on type of resource
	/// </summary>
	public class LanguageResourceFactory : RequestLanguageResourceFactory
	{
		/// <summary>
		/// One instance of each factory is built per LanguageResourceFactory; the four date-related
		/// entries each get their own DateTimeRecognizerFactory.
		/// </summary>
		private readonly Dictionary<LanguageResourceType, IRequestLanguageResourceFactory> _languageResourceDictionaries =
			new Dictionary<LanguageResourceType, IRequestLanguageResourceFactory>
			{
				{ LanguageResourceType.NumberRecognizer, new NumberRecognizerFactory() },
				{ LanguageResourceType.CurrencyRecognizer, new CurrencyRecognizerFactory() },
				{ LanguageResourceType.MeasurementRecognizer, new MeasurementsRecognizerFactory() },
				{ LanguageResourceType.DateRecognizer, new DateTimeRecognizerFactory() },
				{ LanguageResourceType.TimeRecognizer, new DateTimeRecognizerFactory() },
				{ LanguageResourceType.DayRecognizer, new DateTimeRecognizerFactory() },
				{ LanguageResourceType.MonthRecognizer, new DateTimeRecognizerFactory() },
				{ LanguageResourceType.SegmentationRules, new SegmentationRulesResourceFactory() },
			};

		public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
		{
			// Reading Type.Value throws when the entity has no type, so callers must set one
			// before conversion.
			if (_languageResourceDictionaries.ContainsKey(entity.Type.Value))
			{
				var factory = _languageResourceDictionaries[entity.Type.Value];

				return factory.GetLanguageResource(entity, id);
			}
			else
			{
				// Any type not in the table, such as one with no recognizer, is sent as raw data
				// through a new default factory on each call.
				var defaultFactory = new DefaultLanguageResourceFactory();

				return defaultFactory.GetLanguageResource(entity, id);
			}
		}
	}
}
