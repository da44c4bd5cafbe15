/*
 * Turns a stored translation memory into an AnnotatedTranslationMemory.
 * GetAnnotatedTranslationMemoryAsync finds the memory by id in the call's read-only storage.
 * AnnotateAsync then adds its field declarations, its unit count and its language resources, and
 * builds source and target LanguageTools over one shared resource accessor. ToSetup copies the
 * stored memory's settings into a TranslationMemorySetup and rebuilds its fields with their
 * picklists; ReadOnlyResourceManager also uses it to list memories without building language
 * tools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// Loads translation memories from a call's storage with their fields and language resources,
	/// and sets up their language tools.
	/// </summary>
	internal class AnnotatedTmManager
	{
		public async Task<AnnotatedTranslationMemory> GetAnnotatedTranslationMemoryAsync(ReadOnlyCallContext context, PersistentObjectToken tmId,
			ICultureMetadataManager cultureMetadataManager)
		{
			// A null token and an unknown id both fail with TMNotFound; only the second adds the
			// token's text to the error.
			if (tmId == null)
				throw new LanguagePlatformException(ErrorCode.TMNotFound);
			IReadOnlyStorageAsync storage = context.ReadOnlyStorage;
			Storage.TranslationMemory tm = await storage.GetTmAsync(tmId.Id);
			if (tm == null)
				throw new LanguagePlatformException(ErrorCode.TMNotFound, tmId.ToString());
			return await AnnotateAsync(storage, tm, cultureMetadataManager);
		}

		public async Task<AnnotatedTranslationMemory> AnnotateAsync(IReadOnlyStorageAsync storage, Storage.TranslationMemory tm,
			ICultureMetadataManager cultureMetadataManager)
		{
			// ToSetup sets no unit count, so TuCount is read from storage and set afterwards.
			TranslationMemorySetup setup = ToSetup(tm, await storage.GetAttributesAsync(tm.Id));
			setup.TuCount = await storage.GetTuCountAsync(tm.Id);
			// Each stored resource becomes a LanguageResource with a token made of its id and
			// guid; its Language fills CultureName.
			List<LanguageResource> resources = (await storage.GetResourcesAsync(tm.Id, true))
				.Select(r => new LanguageResource
				{
					ResourceId = new PersistentObjectToken(r.Id, r.Guid),
					Type = r.Type,
					CultureName = r.Language,
					Data = r.Data
				}).ToList();
			// Source and target tools share this one accessor, so both languages read from the
			// same list of resources.
			CachedResourceDataAccessor accessor = new CachedResourceDataAccessor(resources);
			LanguageTools source = new LanguageTools(accessor, new CultureCode(tm.LanguageDirection.SourceCulture), cultureMetadataManager, tm.Recognizers, tm.TokenizerFlags);
			LanguageTools target = new LanguageTools(accessor, new CultureCode(tm.LanguageDirection.TargetCulture), cultureMetadataManager, tm.Recognizers, tm.TokenizerFlags);
			return new AnnotatedTranslationMemory(setup, tm, source, target);
		}

		internal static TranslationMemorySetup ToSetup(Storage.TranslationMemory tm, List<AttributeDeclaration> attributes)
		{
			TranslationMemorySetup setup = new TranslationMemorySetup
			{
				ResourceId = new PersistentObjectToken(tm.Id, tm.Guid),
				Name = tm.Name,
				Description = tm.Description,
				Copyright = tm.Copyright,
				LanguageDirection = tm.LanguageDirection,
				CreationDate = tm.CreationDate,
				CreationUser = tm.CreationUser,
				ExpirationDate = tm.ExpirationDate,
				FuzzyIndexes = tm.FuzzyIndexes,
				Recognizers = tm.Recognizers,
				TokenizerFlags = tm.TokenizerFlags,
				WordCountFlags = tm.WordCountFlags,
				TextContextMatchType = tm.TextContextMatchType,
				IdContextMatch = tm.IdContextMatch,
				LastRecomputeDate = tm.LastRecomputeDate,
				LastRecomputeSize = tm.LastRecomputeSize,
				FieldDeclarations = new FieldDefinitions()
			};
			// A null attribute list gives a setup with an empty FieldDeclarations instead of
			// failing.
			foreach (AttributeDeclaration a in attributes ?? new List<AttributeDeclaration>())
			{
				Field f = Field.Create(a.Name, a.Type);
				f.ResourceId = new PersistentObjectToken(a.Id, a.Guid);
				// Only picklist fields take the declaration's pick values. Each item gets the
				// stored id both as its ID and inside its ResourceId token.
				PicklistField pf = f as PicklistField;
				if (pf != null)
					foreach (PickValue v in a.Picklist)
						pf.Picklist.Add(new PicklistItem(v.Value) { ID = v.Id, ResourceId = new PersistentObjectToken(v.Id, v.Guid) });
				setup.FieldDeclarations.Add(f);
			}
			return setup;
		}
	}
}
