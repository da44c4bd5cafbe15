/*
 * Turns a stored currency resource into a typed request by reading its binary data and converting
 * the currency formats it holds.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Recognizers;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
	/// <summary>
	/// Factory used for currency resource
	/// </summary>
	public class CurrencyRecognizerFactory : RequestLanguageResourceFactory
	{
		public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
		{
			// FromBinary parses entity.Data, so the data must hold serialized currency content for
			// this step to succeed.
			var currencyFSTEx = Garletor.Core.LanguageProcessing.CurrencyFSTEx.FromBinary(entity.Data);

			// The raw bytes are not sent; only the converted formats are, inside a typed
			// Definition.
			return new RecognizerResourceRequest<CurrencyRecognizerDefinition>
			{
				LanguageResourceId = id,
				CultureName = entity.CultureName,
				Type = RestLanguageResourceType.CurrencyRecognizer,
				Definition = new CurrencyRecognizerDefinition
				{
					CurrencyFormats = LanguageResourceConverter.Convert(currencyFSTEx.CurrencyFormats)
				}
			};
		}
	}
}
