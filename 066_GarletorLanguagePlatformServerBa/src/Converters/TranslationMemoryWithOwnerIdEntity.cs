/*
 * Adds an owner id to the translation memory entity so both travel as one object.
 */
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
	public class TranslationMemoryWithOwnerIdEntity : TranslationMemoryEntity
	{
		public Guid OwnerId { get; set; }
	}
}
