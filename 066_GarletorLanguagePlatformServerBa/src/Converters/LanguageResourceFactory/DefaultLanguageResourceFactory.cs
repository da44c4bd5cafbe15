/*
 * Fallback conversion that copies a stored resource into a plain request with no parsing.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.TmService.Sdk.Model;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory
{
	/// <summary>
	/// Default factory in case no specific implementation was found
	/// </summary>
	public class DefaultLanguageResourceFactory : RequestLanguageResourceFactory
	{
		public override RestLanguageResource GetLanguageResource(LanguageResourceEntity entity, Guid id)
		{
			// Data goes through unchanged, and only the type is mapped to its REST form.
			return new RestLanguageResource
			{
				LanguageResourceId = id,
				CultureName = entity.CultureName,
				Type = LanguageResourceConverter.Convert(entity.Type),
				Data = entity.Data
			};
		}
	}
}
