using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TmService.Sdk.Model.Recognizers;
using Garletor.TmService.Sdk.Model;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
	/// <summary>
	/// Factory used for measurements resource
	/// </summary>
	internal class MeasurementsRecognizerFactory : RequestLanguageResourceFactory
	{
		public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
		{
			// Entity data must hold a serialized measurement recognizer; only its unit definitions
			// are sent.
			var measureFSTEx = Garletor.Core.LanguageProcessing.MeasureFSTEx.FromBinary(entity.Data);

			return new RecognizerResourceRequest<MeasurementRecognizerDefinition>
			{
				LanguageResourceId = id,
				CultureName = entity.CultureName,
				Type = RestLanguageResourceType.MeasurementRecognizer,
				Definition = new MeasurementRecognizerDefinition
				{
					UnitDefinitions = LanguageResourceConverter.Convert(measureFSTEx.UnitDefinitions)
				}
			};
		}
	}
}
