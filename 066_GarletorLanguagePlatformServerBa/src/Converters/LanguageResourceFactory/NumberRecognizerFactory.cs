using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Recognizers;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
	/// <summary>
	/// Factory used for number resource
	/// </summary>
	public class NumberRecognizerFactory : RequestLanguageResourceFactory
	{
		public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
		{
			// Entity data must hold a serialized number recognizer; only its separator
			// combinations are sent.
			var numberFSTEx = Garletor.Core.LanguageProcessing.NumberFSTEx.FromBinary(entity.Data);

			return new RecognizerResourceRequest<NumberRecognizerDefinition>
			{
				LanguageResourceId = id,
				CultureName = entity.CultureName,
				Type = RestLanguageResourceType.NumberRecognizer,
				Definition = new NumberRecognizerDefinition
				{
					SeparatorCombinations =
						LanguageResourceConverter.Convert(numberFSTEx.SeparatorCombinations)
				}
			};
		}
	}
}
