/*
 * Builds a date-time recognizer request from a stored resource by reading its binary data and
 * passing on the patterns it holds.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Recognizers;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
	/// <summary>
	/// Factory used for DateTime (date and time and month and day, etc) resources
	/// </summary>
	public class DateTimeRecognizerFactory : RequestLanguageResourceFactory
	{
		public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
		{
			// LanguageResourceFactory routes date, time, day and month resources here, so all four
			// formats must parse with DateTimeFSTEx.
			var dateTimeRecognizerFST = Garletor.Core.LanguageProcessing.DateTimeFSTEx.FromBinary(entity.Data);

			// Type is always DateTimeRecognizer whatever entity.Type was, so the four source kinds
			// become one request type.
			return new RecognizerResourceRequest<DateTimeRecognizerDefinition>
			{
				LanguageResourceId = id,
				CultureName = entity.CultureName,
				Type = RestLanguageResourceType.DateTimeRecognizer,
				Definition = new DateTimeRecognizerDefinition
				{
					Patterns = dateTimeRecognizerFST.Patterns
				}
			};
		}
	}
}
