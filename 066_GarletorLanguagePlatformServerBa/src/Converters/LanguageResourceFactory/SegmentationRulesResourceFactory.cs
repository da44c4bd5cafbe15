/*
 * Wraps stored segmentation rules in a request, marking them default or compiled depending on
 * whether data is present.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.SegmentationRules;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
	/// <summary>
	/// Factory used for segmentation rules resource
	/// </summary>
	public class SegmentationRulesResourceFactory : RequestLanguageResourceFactory
	{
		public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
		{
			// Unlike the recognizer factories, the bytes are kept as they are and the type is
			// mapped from the entity.
			return new SegmentationRulesResourceRequest
			{
				LanguageResourceId = id,
				CultureName = entity.CultureName,
				Type = LanguageResourceConverter.Convert(entity.Type),
				Data = entity.Data,
				RulesType = entity.Data == null ? SegmentationRulesType.Default : SegmentationRulesType.Compiled
			};
		}
	}
}
