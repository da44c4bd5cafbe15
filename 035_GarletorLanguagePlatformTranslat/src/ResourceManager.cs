/*
 * Writes to translation memories through the call context's storage. Creating a memory checks the
 * setup, stores the memory record and then its field declarations, while changing one updates the
 * record and matches the setup's fields against the stored ones by resource id and by name. Each
 * added unit is validated, has its fields checked or declared, and is turned into the storage form
 * by ToStorageTuAsync. Stored units with the same source identity hash and text then decide
 * whether it is merged, overwritten, discarded or added. Updates, edits, field application and
 * reindexing reload or rebuild units the same way and write them back, with batch variants taking
 * the iterator's next batch from GetTranslationUnitsAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;
using FGASupport = Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.FGASupport;
using Segment = Garletor.LanguagePlatform.Core.Segment;
using TranslationUnit = Garletor.LanguagePlatform.TranslationMemory.TranslationUnit;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// What a writing call does to its storage: create, change and delete memories, and add,
	/// update, edit and delete their units. Adding a unit whose source is stored already follows
	/// the import settings: an identical translation is merged into the stored unit, another one is
	/// added beside it, replaces it, or is dropped.
	/// </summary>
	internal class ResourceManager : ReadOnlyResourceManager
	{
		/// <summary>
		/// Used only by Storage; the user name and the annotated memories come from _context, which
		/// this class does not declare.
		/// </summary>
		private readonly CallContext _callContext;

		public ResourceManager(CallContext context)
			: base(context)
		{
			_callContext = context;
		}

		/// <summary>
		/// Read through the context on every access, so each call uses the context's current
		/// storage.
		/// </summary>
		private IStorageAsync Storage => _callContext.Storage;

		#region Memories

		/// <summary>
		/// The checks run in a fixed order, and the first failing one throws. A null
		/// LanguageDirection passes the ?. and is reported as an invalid source language.
		/// </summary>
		public async Task<PersistentObjectToken> CreateTranslationMemoryAsync(TranslationMemorySetup setup)
		{
			if (setup == null)
				throw new ArgumentNullException(nameof(setup));
			if (string.IsNullOrWhiteSpace(setup.Name))
				throw new LanguagePlatformException(ErrorCode.TMInvalidTMName);
			if (setup.Name.Length > TranslationMemorySetup.MaximumNameLength)
				throw new LanguagePlatformException(ErrorCode.TMExceededTMNameLimit, setup.Name);
			if (setup.LanguageDirection?.SourceCulture == null || string.IsNullOrEmpty(setup.LanguageDirection.SourceCultureName))
				throw new LanguagePlatformException(ErrorCode.InvalidTMSourceLanguage);
			if (setup.LanguageDirection.TargetCulture == null || string.IsNullOrEmpty(setup.LanguageDirection.TargetCultureName))
				throw new LanguagePlatformException(ErrorCode.InvalidTMTargetLanguage);
			// The name lookup runs before anything is written, so a duplicate name leaves storage
			// untouched.
			if (await Storage.GetTmAsync(setup.Name) != null)
				throw new LanguagePlatformException(ErrorCode.TMAlreadyExists, setup.Name);

			// A new memory always starts with fragment alignment Off and data version 1. A text
			// context match type of None is stored as PrecedingSourceAndTarget, and the setup's
			// resource guid is kept unless it is null or empty.
			Storage.TranslationMemory tm = new Storage.TranslationMemory
			{
				Guid = setup.ResourceId != null && setup.ResourceId.Guid != Guid.Empty ? setup.ResourceId.Guid : Guid.NewGuid(),
				Name = setup.Name,
				Description = setup.Description,
				Copyright = setup.Copyright,
				LanguageDirection = setup.LanguageDirection,
				CreationDate = DateTimeUtilities.Normalize(DateTime.UtcNow),
				CreationUser = _context.UserName,
				ExpirationDate = setup.ExpirationDate,
				FuzzyIndexes = setup.FuzzyIndexes,
				Recognizers = setup.Recognizers,
				TokenizerFlags = setup.TokenizerFlags,
				WordCountFlags = setup.WordCountFlags,
				FGASupport = FGASupport.Off,
				DataVersion = 1,
				TextContextMatchType = setup.TextContextMatchType == TextContextMatchType.None ? TextContextMatchType.PrecedingSourceAndTarget : setup.TextContextMatchType,
				IdContextMatch = setup.IdContextMatch
			};
			// A false result from the add is also reported as an existing name. Fields are added
			// and the token built only after this, from tm.Id as it stands then.
			if (!await Storage.AddTmAsync(tm))
				throw new LanguagePlatformException(ErrorCode.TMAlreadyExists, setup.Name);
			if (setup.FieldDeclarations != null && setup.FieldDeclarations.Count > 0)
				await AddFieldsAsync(tm.Id, setup.FieldDeclarations);
			return new PersistentObjectToken(tm.Id, tm.Guid);
		}

		/// <summary>
		/// Every name is checked before the first storage call, so one invalid name throws and none
		/// of the fields is stored. For example, two fields where one is a picklist of three items
		/// give one AddAttributesAsync call with two declarations and one AddPicklistValuesAsync
		/// call.
		/// </summary>
		private async Task AddFieldsAsync(int tmId, IEnumerable<Field> fields)
		{
			List<AttributeDeclaration> attributes = new List<AttributeDeclaration>();
			foreach (Field f in fields)
			{
				if (!Field.IsValidName(f.Name))
					throw new LanguagePlatformException(ErrorCode.TMInvalidFieldName, f.Name);
				AttributeDeclaration a = new AttributeDeclaration(f.Name, Guid.NewGuid(), f.ValueType, tmId);
				if (f is PicklistField pf && pf.Picklist != null)
					foreach (PicklistItem item in pf.Picklist)
						a.Picklist.Add(new PickValue(0, Guid.NewGuid(), item.Name));
				attributes.Add(a);
			}
			await Storage.AddAttributesAsync(tmId, attributes);
			// The second storage call is made only when some declaration carries picklist values.
			if (attributes.Any(a => a.Picklist.Count > 0))
				await Storage.AddPicklistValuesAsync(tmId, attributes);
		}

		/// <summary>Sets whether the memory aligns its units' fragments, and how; returns whether that changed it.</summary>
		public async Task<bool> SetFGASupportAsync(PersistentObjectToken tmId, TranslationMemory.FGASupport support)
		{
			Storage.TranslationMemory tm = (await _context.GetAnnotatedTranslationMemory(tmId)).StorageTm;
			// Automatic maps to Automatic, NonAutomatic to Manual and Off to Off; any other value
			// is stored as Legacy.
			FGASupport stored = support == TranslationMemory.FGASupport.Automatic ? FGASupport.Automatic
				: support == TranslationMemory.FGASupport.NonAutomatic ? FGASupport.Manual
				: support == TranslationMemory.FGASupport.Off ? FGASupport.Off
				: FGASupport.Legacy;
			// Nothing is written when the stored setting already matches.
			if (tm.FGASupport == stored)
				return false;
			tm.FGASupport = stored;
			return await Storage.UpdateTmAsync(tm);
		}

		public async Task<bool> ChangeTranslationMemoryAsync(TranslationMemorySetup setup)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(setup.ResourceId);
			Storage.TranslationMemory tm = atm.StorageTm;
			// The setup may only name fuzzy indexes the memory already has. For example, a stored
			// SourceWordBased with a setup adding SourceCharacterBased leaves a nonzero bit and
			// throws. The stored indexes are not reassigned here.
			if ((setup.FuzzyIndexes & ~tm.FuzzyIndexes) != 0)
				throw new LanguagePlatformException(ErrorCode.TMCannotModifyFuzzyIndices);
			tm.Name = setup.Name;
			tm.Description = setup.Description;
			tm.Copyright = setup.Copyright;
			tm.ExpirationDate = setup.ExpirationDate;
			// The recognizers and word count flags a memory's language resources settings give it (units stored
			// before keep the tokens they were stored with).
			tm.Recognizers = setup.Recognizers;
			tm.WordCountFlags = setup.WordCountFlags;
			// The record is written before any field work, so a later throw leaves the new name,
			// description and flags stored; changed starts from this result and is OR-ed with each
			// field change.
			bool changed = await Storage.UpdateTmAsync(tm);
			if (setup.FieldDeclarations != null)
			{
				// Fields the setup holds under their resource id are the memory's own: one taken out of the setup is
				// deleted, one named otherwise is renamed.
				foreach (Field removed in setup.FieldDeclarations.RemovedFields)
				{
					// A removed field is deleted only if the memory has it and the setup does not
					// list it again under the same guid.
					Field stored = atm.Fields.Lookup(removed.ResourceId.Guid);
					if (stored != null && setup.FieldDeclarations.Lookup(removed.ResourceId.Guid) == null)
						changed |= await Storage.DeleteAttributeAsync(tm.Id, stored.ResourceId.Id);
				}
				foreach (Field f in setup.FieldDeclarations.Where(f => f.ResourceId != null))
				{
					Field stored = atm.Fields.Lookup(f.ResourceId.Guid);
					// A failed rename or an invalid name throws, but deletions and renames done
					// earlier in the loop stay applied.
					if (stored != null && stored.Name != f.Name)
					{
						if (!Field.IsValidName(f.Name) || !await Storage.RenameAttributeAsync(tm.Id, stored.ResourceId.Id, f.Name))
							throw new LanguagePlatformException(ErrorCode.TMInvalidFieldName, f.Name);
						changed = true;
					}
				}
				// A field is new only if it matches neither by resource id nor by name. For
				// example, a field without resource id named like a stored field is not added
				// twice.
				List<Field> newFields = setup.FieldDeclarations.Where(f => StoredField(atm, f) == null && atm.Fields.Lookup(f.Name) == null).ToList();
				if (newFields.Count > 0)
				{
					await AddFieldsAsync(tm.Id, newFields);
					changed = true;
				}
				foreach (PicklistField f in setup.FieldDeclarations.OfType<PicklistField>())
				{
					// The stored picklist is found by resource id first, then by name; items it
					// lacks are added one at a time.
					PicklistField existing = (StoredField(atm, f) ?? atm.Fields.Lookup(f.Name)) as PicklistField;
					if (existing == null)
						continue;
					if (existing.ValueType != f.ValueType)
						throw new LanguagePlatformException(ErrorCode.TMIncompatibleFieldTypes, f.Name);
					foreach (PicklistItem item in f.Picklist.Where(i => existing.Picklist.Lookup(i.Name) == null))
					{
						await Storage.AddPicklistValueAsync(tm.Id, existing.ResourceId.Id, new PickValue(0, Guid.NewGuid(), item.Name));
						changed = true;
					}
				}
			}
			return changed;
		}

		/// <summary>The memory's field that the setup's field names by its resource id, or null.</summary>
		private static Field StoredField(AnnotatedTranslationMemory atm, Field field)
		{
			return field.ResourceId == null ? null : atm.Fields.Lookup(field.ResourceId.Guid);
		}

		public async Task<bool> DeleteTranslationMemoryAsync(PersistentObjectToken tmId)
		{
			// Returns the storage's result unchanged.
			return await Storage.DeleteTmAsync(tmId.Id);
		}

		#endregion

		#region Adding units

		/// <summary>
		/// Adds the units (those the mask lets through; the others get no result) one after the
		/// other, so that a unit sees the ones added before it.
		/// </summary>
		public async Task<ImportResult[]> AddTranslationUnitsAsync(PersistentObjectToken tmId, TranslationUnit[] tus, ImportSettings settings, bool[] mask)
		{
			// A null or shorter mask lets every unit it does not cover through, and a masked unit
			// leaves its result slot null. Only LanguagePlatformException is turned into an Error
			// result; other exceptions end the whole call.
			if (tus == null)
				throw new ArgumentNullException(nameof(tus));
			settings = settings ?? new ImportSettings();
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			ImportResult[] results = new ImportResult[tus.Length];
			for (int i = 0; i < tus.Length; i++)
			{
				if (mask != null && i < mask.Length && !mask[i])
					continue;
				try
				{
					results[i] = await AddTranslationUnitAsync(atm, tus[i], settings);
				}
				catch (LanguagePlatformException ex)
				{
					results[i] = new ImportResult(TranslationMemory.Action.Error, ex.ErrorCode);
				}
				// Only Error and Add outcomes trigger the reload, and only when new fields are
				// added to the setup.
				if (results[i].Action == TranslationMemory.Action.Error || results[i].Action == TranslationMemory.Action.Add)
				{
					// A new field added to the setup for this unit is known to the next ones.
					if (settings.NewFields == ImportSettings.NewFieldsOption.AddToSetup)
						atm = await _context.GetAnnotatedTranslationMemory(tmId);
				}
			}
			return results;
		}

		/// <summary>
		/// The cheap checks on the unit itself run before any storage access, and filtered units
		/// are discarded rather than reported as errors.
		/// </summary>
		private async Task<ImportResult> AddTranslationUnitAsync(AnnotatedTranslationMemory atm, TranslationUnit tu, ImportSettings settings)
		{
			if (tu == null)
				return new ImportResult(TranslationMemory.Action.Error, ErrorCode.InvalidOperation);
			// Both the creation and change user are replaced unless the settings keep the user ids
			// from the bilingual file.
			if (settings.OverrideTuUserIdWithCurrentContextUser && !settings.UseTmUserIdFromBilingualFile && tu.SystemFields != null)
			{
				// The unit is recorded as the memory's user's, whoever it says made it.
				tu.SystemFields.CreationUser = _context.UserName;
				tu.SystemFields.ChangeUser = _context.UserName;
			}
			ErrorCode check = tu.Validate();
			if (check != ErrorCode.OK)
				return new ImportResult(TranslationMemory.Action.Error, check);
			if (!CulturesFit(tu.SourceSegment, atm.Tm.LanguageDirection.SourceCulture, settings.CheckMatchingSublanguages))
				return new ImportResult(TranslationMemory.Action.Error, ErrorCode.SourceLanguageIncompatibleWithTM);
			if (!CulturesFit(tu.TargetSegment, atm.Tm.LanguageDirection.TargetCulture, settings.CheckMatchingSublanguages))
				return new ImportResult(TranslationMemory.Action.Error, ErrorCode.TargetLanguageIncompatibleWithTM);
			ErrorCode? limit = new TuLimitsValidator(null).Validate(tu);
			if (limit.HasValue)
				return new ImportResult(TranslationMemory.Action.Error, limit.Value);
			if (settings.Filter != null && !settings.Filter.Evaluate(tu))
				return new ImportResult(TranslationMemory.Action.Discard);

			// Everything below works on a copy, so merged project settings, dropped field values
			// and deleted tags do not reach the caller's unit.
			tu = tu.Duplicate();
			if (settings.ProjectSettings != null)
				tu.FieldValues.Merge(settings.ProjectSettings);
			ErrorCode fieldsCheck = await CheckFieldsAsync(atm, tu, settings);
			// An unknown field counts as a discard instead of an error when the settings skip such
			// units.
			if (fieldsCheck == ErrorCode.TMImportFieldNotExists && settings.NewFields == ImportSettings.NewFieldsOption.SkipTranslationUnit)
				return new ImportResult(TranslationMemory.Action.Discard);
			if (fieldsCheck != ErrorCode.OK)
				return new ImportResult(TranslationMemory.Action.Error, fieldsCheck);
			// Undeclared fields are declared with the type of the unit's value, then the memory is
			// reloaded so the lookups below find them.
			if (settings.NewFields == ImportSettings.NewFieldsOption.AddToSetup && tu.FieldValues.Any(v => atm.Fields.Lookup(v.Name) == null))
			{
				await AddFieldsAsync(atm.StorageTm.Id, tu.FieldValues.Where(v => atm.Fields.Lookup(v.Name) == null).Select(v => Field.Create(v.Name, v.ValueType)));
				atm = await _context.GetAnnotatedTranslationMemory(atm.Tm.ResourceId);
			}
			// Runs after the reload so the picklist values are checked against the current
			// declarations.
			await AddMissingPicklistValuesAsync(atm, tu);
			if (settings.PlainText)
				new EditActionDeleteTags().Apply(tu);

			Storage.TranslationUnit storageTu = await ToStorageTuAsync(atm, tu);
			// Up to 100 stored units are fetched by source identity hash and then kept only if
			// hash and text match exactly, since equal hashes do not prove equal text.
			List<Storage.TranslationUnit> existing = (await Storage.ExactSearchAsync(atm.Fields, atm.StorageTm.Id, new List<long> { storageTu.Source.Hash }, 100, null, true))
				.Where(s => s.Source.Hash == storageTu.Source.Hash && string.Equals(s.Source.Text, storageTu.Source.Text, StringComparison.Ordinal))
				.ToList();

			// A stored unit with the same source and the same target is merged into instead of
			// being added again.
			Storage.TranslationUnit same = existing.FirstOrDefault(s => s.Target.Hash == storageTu.Target.Hash && string.Equals(s.Target.Text, storageTu.Target.Text, StringComparison.Ordinal));
			if (same != null)
				return await MergeAsync(atm, same, tu, settings);

			if (existing.Count > 0)
			{
				// Among several stored translations of the same source, the most recently changed
				// one is the one kept or overwritten.
				Storage.TranslationUnit current = existing.OrderByDescending(s => s.ChangeDate).First();
				switch (settings.ExistingTUsUpdateMode)
				{
					case ImportSettings.TUUpdateMode.LeaveUnchanged:
						return new ImportResult(TranslationMemory.Action.Discard) { TuId = new PersistentObjectToken(current.Id, current.Guid) };
					case ImportSettings.TUUpdateMode.KeepMostRecent:
						// On equal change dates the stored unit wins and the new one is discarded.
						if (tu.SystemFields.ChangeDate <= current.ChangeDate)
							return new ImportResult(TranslationMemory.Action.Discard) { TuId = new PersistentObjectToken(current.Id, current.Guid) };
						return await OverwriteAsync(atm, current, storageTu);
					case ImportSettings.TUUpdateMode.OverwriteIfChangedBySameUser:
						// The stored unit's change user is compared with the current context user,
						// ignoring case.
						if (!string.Equals(current.ChangeUser, _context.UserName, StringComparison.OrdinalIgnoreCase))
							return new ImportResult(TranslationMemory.Action.Discard) { TuId = new PersistentObjectToken(current.Id, current.Guid) };
						return await OverwriteAsync(atm, current, storageTu);
					case ImportSettings.TUUpdateMode.Overwrite:
					case ImportSettings.TUUpdateMode.OverwriteCurrent:
						// Any update mode not named above leaves the switch, and the unit is added
						// beside the stored ones.
						return await OverwriteAsync(atm, current, storageTu);
				}
			}

			// The storage returns ids keyed by guid; if the unit's guid is missing, TryGetValue
			// leaves id at 0 in the token.
			Dictionary<Guid, int> ids = await Storage.AddTusAsync(new (Storage.TranslationUnit tu, ImportParameters importParameters)?[] { (storageTu, ImportParameters.ForAdd()) },
				atm.StorageTm.FuzzyIndexes, atm.TokenizationSignatureHash, atm.StorageTm.Id);
			int id;
			ids.TryGetValue(storageTu.Guid, out id);
			return new ImportResult(TranslationMemory.Action.Add) { TuId = new PersistentObjectToken(id, storageTu.Guid) };
		}

		/// <summary>
		/// A segment without a culture fits any memory. Otherwise an exact culture match is
		/// required when sublanguages are checked, and mere compatibility when they are not.
		/// </summary>
		private static bool CulturesFit(Segment segment, System.Globalization.CultureInfo tmCulture, bool matchSublanguages)
		{
			if (segment.Culture == null || string.IsNullOrEmpty(segment.Culture.Name))
				return true;
			return matchSublanguages ? segment.Culture.Equals(tmCulture) : segment.Culture.AreCompatible(tmCulture);
		}

		/// <summary>
		/// Values of fields the memory does not define pass only when the settings add them to the
		/// setup (or drop them: Ignore); a value must be of its field's type.
		/// </summary>
		private static Task<ErrorCode> CheckFieldsAsync(AnnotatedTranslationMemory atm, TranslationUnit tu, ImportSettings settings)
		{
			// Loops over a copy because Ignore removes values from the unit while iterating. The
			// first failing value decides the result. Values added to the setup are only
			// name-checked, as there is no declared type to compare yet.
			foreach (FieldValue v in tu.FieldValues.ToList())
			{
				Field f = atm.Fields.Lookup(v.Name);
				if (f == null)
				{
					switch (settings.NewFields)
					{
						case ImportSettings.NewFieldsOption.Ignore:
							tu.FieldValues.Remove(v.Name);
							continue;
						case ImportSettings.NewFieldsOption.AddToSetup:
							if (!Field.IsValidName(v.Name))
								return Task.FromResult(ErrorCode.TMInvalidFieldName);
							continue;
						default:
							return Task.FromResult(ErrorCode.TMImportFieldNotExists);
					}
				}
				if (f.ValueType != v.ValueType)
					return Task.FromResult(ErrorCode.TMImportIncompatibleFieldTypes);
			}
			return Task.FromResult(ErrorCode.OK);
		}

		/// <summary>
		/// For a picklist field, a value that is not a single picklist value is cast to a multiple
		/// one; a single value with no item contributes a null name and is skipped.
		/// </summary>
		private async Task AddMissingPicklistValuesAsync(AnnotatedTranslationMemory atm, TranslationUnit tu)
		{
			foreach (FieldValue v in tu.FieldValues)
			{
				PicklistField f = atm.Fields.Lookup(v.Name) as PicklistField;
				if (f == null)
					continue;
				IEnumerable<string> names = v is SinglePicklistFieldValue single ? new[] { single.Value?.Name }
					: ((MultiplePicklistFieldValue)v).Values.Select(p => p.Name);
				foreach (string name in names.Where(n => n != null && f.Picklist.Lookup(n) == null))
				{
					PickValue pv = new PickValue(0, Guid.NewGuid(), name);
					await Storage.AddPicklistValueAsync(atm.StorageTm.Id, f.ResourceId.Id, pv);
					// The new item is also added to the loaded declaration, so ToAttributes and
					// later units in the same batch find its id without a reload.
					f.Picklist.Add(new PicklistItem(name) { ID = pv.Id, ResourceId = new PersistentObjectToken(pv.Id, pv.Guid) });
				}
			}
		}

		/// <summary>
		/// The same source and translation are stored already: their field values are merged (or
		/// overwritten) and the unit counts as changed (and, if the settings say, used) again.
		/// </summary>
		private async Task<ImportResult> MergeAsync(AnnotatedTranslationMemory atm, Storage.TranslationUnit stored, TranslationUnit tu, ImportSettings settings)
		{
			// Only the header is rewritten: segments stay as stored, while field values, change
			// date, change user and, if asked, the usage counter change.
			TranslationUnit current = await ToTmTuAsync(stored, atm);
			if (settings.ExistingFieldsUpdateMode == ImportSettings.FieldUpdateMode.Overwrite)
				current.FieldValues.Assign(tu.FieldValues);
			else
				current.FieldValues.Merge(tu.FieldValues);
			stored.Attributes = ToAttributes(atm, current.FieldValues);
			stored.ChangeDate = DateTimeUtilities.Normalize(DateTime.UtcNow);
			stored.ChangeUser = tu.SystemFields.ChangeUser ?? _context.UserName;
			if (settings.IncrementUsageCount)
				stored.UsageCounter++;
			await Storage.UpdateTuHeaderAsync(stored, true);
			return new ImportResult(TranslationMemory.Action.Merge) { TuId = new PersistentObjectToken(stored.Id, stored.Guid) };
		}

		private async Task<ImportResult> OverwriteAsync(AnnotatedTranslationMemory atm, Storage.TranslationUnit current, Storage.TranslationUnit replacement)
		{
			// The replacement takes over the stored unit's id, guid, creation data and usage
			// count, so only content and change data are replaced.
			replacement.Id = current.Id;
			replacement.Guid = current.Guid;
			replacement.CreationDate = current.CreationDate;
			replacement.CreationUser = current.CreationUser;
			replacement.UsageCounter = current.UsageCounter;
			// Passed as in the update path with the source unchanged and the target changed, which
			// fits here because only units with the same source text reach this method.
			await Storage.AddTusAsync(new (Storage.TranslationUnit tu, ImportParameters importParameters)?[] { (replacement, ImportParameters.ForUpdate(false, true)) },
				atm.StorageTm.FuzzyIndexes, atm.TokenizationSignatureHash, atm.StorageTm.Id);
			return new ImportResult(TranslationMemory.Action.Overwrite) { TuId = new PersistentObjectToken(current.Id, current.Guid) };
		}

		/// <summary>
		/// The unit as the storage keeps it: stored segments with their hashes and fuzzy features,
		/// serialized tokens, system fields, attribute values and contexts.
		/// </summary>
		internal async Task<Storage.TranslationUnit> ToStorageTuAsync(AnnotatedTranslationMemory atm, TranslationUnit tu)
		{
			// Tokens are needed for hashes, features and token data below; the update and reindex
			// paths clear them first so they are built again.
			await atm.SourceTools.EnsureTokenizedSegmentAsync(tu.SourceSegment);
			await atm.TargetTools.EnsureTokenizedSegmentAsync(tu.TargetSegment);
			DateTime now = DateTimeUtilities.Normalize(DateTime.UtcNow);
			SystemFields sf = tu.SystemFields ?? new SystemFields();
			// A unit without resource id gets id 0 and a fresh guid. Missing system dates default
			// to now, and missing users default to the context user.
			Storage.TranslationUnit s = new Storage.TranslationUnit
			{
				Id = tu.ResourceId?.Id ?? 0,
				Guid = tu.ResourceId != null && tu.ResourceId.Guid != Guid.Empty ? tu.ResourceId.Guid : Guid.NewGuid(),
				TranslationMemoryId = atm.StorageTm.Id,
				CreationDate = sf.CreationDate == default(DateTime) ? now : sf.CreationDate,
				CreationUser = sf.CreationUser ?? _context.UserName,
				ChangeDate = sf.ChangeDate == default(DateTime) ? now : sf.ChangeDate,
				ChangeUser = sf.ChangeUser ?? _context.UserName,
				LastUsedDate = sf.UseDate == default(DateTime) ? now : sf.UseDate,
				LastUsedUser = sf.UseUser ?? _context.UserName,
				UsageCounter = sf.UseCount,
				Format = tu.Format,
				Origin = tu.Origin,
				ConfirmationLevel = tu.ConfirmationLevel,
				Contexts = tu.Contexts,
				IdContexts = tu.IdContexts,
				AlignmentData = tu.AlignmentData,
				AlignModelDate = tu.AlignModelDate,
				InsertDate = tu.InsertDate
			};
			// Segments are serialized before Fill and the token data, which read the tokenized
			// segments.
			Storage.SerializeTuSegments(tu, s);
			Fill(s.Source, tu.SourceSegment, atm.Tm.FuzzyIndexes, FuzzyIndexes.SourceWordBased, FuzzyIndexes.SourceCharacterBased);
			Fill(s.Target, tu.TargetSegment, atm.Tm.FuzzyIndexes, FuzzyIndexes.TargetWordBased, FuzzyIndexes.TargetCharacterBased);
			s.SourceTokenData = TokenSerialization.SaveTokens(tu.SourceSegment.Tokens);
			s.TargetTokenData = TokenSerialization.SaveTokens(tu.TargetSegment.Tokens);
			s.Attributes = ToAttributes(atm, tu.FieldValues);
			return s;
		}

		private static void Fill(Storage.Segment stored, Segment segment, FuzzyIndexes indexes, FuzzyIndexes wordIndex, FuzzyIndexes charIndex)
		{
			// This identity hash is what the exact search in the add path looks up.
			stored.Hash = SegmentHasher.ComputeIdentityHash(segment.Tokens);
			stored.RelaxedHash = SegmentHasher.ComputeRelaxedHash(segment.Tokens);
			stored.Features = SegmentHasher.ComputeWordFeatures(segment.Tokens);
			// Character features are computed only if the memory has the character index for this
			// side; otherwise an empty list is stored.
			stored.ConcordanceFeatures = (indexes & charIndex) != 0 ? SegmentHasher.ComputeCharacterFeatures(segment.ToPlain(true)) : new List<int>();
		}

		/// <summary>
		/// Values of fields the memory does not declare, and value kinds not listed in the switch,
		/// are left out. Picklist names become stored item ids: an unknown single name becomes 0,
		/// and unknown names in a multiple value are dropped. For example, names A and B where only
		/// A has id 7 give [7].
		/// </summary>
		private static List<AttributeValue> ToAttributes(AnnotatedTranslationMemory atm, FieldValues values)
		{
			List<AttributeValue> result = new List<AttributeValue>();
			if (values == null)
				return result;
			foreach (FieldValue v in values)
			{
				Field f = atm.Fields.Lookup(v.Name);
				if (f == null)
					continue;
				object value;
				switch (v)
				{
					case SingleStringFieldValue s: value = s.Value; break;
					case MultipleStringFieldValue m: value = m.Values.ToArray(); break;
					case DateTimeFieldValue d: value = DateTimeUtilities.Normalize(d.Value); break;
					case IntFieldValue i: value = i.Value; break;
					case SinglePicklistFieldValue p: value = ((PicklistField)f).Picklist.Lookup(p.Value?.Name)?.ID ?? 0; break;
					case MultiplePicklistFieldValue mp: value = mp.Values.Select(x => ((PicklistField)f).Picklist.Lookup(x.Name)?.ID ?? 0).Where(id => id != 0).ToArray(); break;
					default: continue;
				}
				result.Add(new AttributeValue(f.ResourceId.Id, f.ValueType, value));
			}
			return result;
		}

		#endregion

		#region Updating and deleting units

		/// <summary>
		/// Mask handling matches the add path, but exceptions are not caught, so one failing unit
		/// ends the batch.
		/// </summary>
		public async Task<ImportResult[]> UpdateTranslationUnitsAsync(PersistentObjectToken tmId, TranslationUnit[] tus, bool[] mask)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			ImportResult[] results = new ImportResult[tus.Length];
			for (int i = 0; i < tus.Length; i++)
			{
				if (mask != null && i < mask.Length && !mask[i])
					continue;
				results[i] = await UpdateTranslationUnitAsync(atm, tus[i]);
			}
			return results;
		}

		/// <summary>
		/// The unit must carry a resource id and exist in storage. Its tokens are cleared so it is
		/// tokenized again, and its change date and user are set to now and the context user.
		/// </summary>
		private async Task<ImportResult> UpdateTranslationUnitAsync(AnnotatedTranslationMemory atm, TranslationUnit tu)
		{
			if (tu?.ResourceId == null)
				return new ImportResult(TranslationMemory.Action.Error, ErrorCode.DATUNotInTM);
			ErrorCode check = tu.Validate();
			if (check != ErrorCode.OK)
				return new ImportResult(TranslationMemory.Action.Error, check);
			Storage.TranslationUnit current = await Storage.GetTuAsync(atm.Fields, atm.StorageTm.Id, tu.ResourceId.Id, false);
			if (current == null)
				return new ImportResult(TranslationMemory.Action.Error, ErrorCode.DATUNotInTM);
			tu = tu.Duplicate();
			tu.SourceSegment.Tokens = null;
			tu.TargetSegment.Tokens = null;
			tu.SystemFields.ChangeDate = DateTimeUtilities.Normalize(DateTime.UtcNow);
			tu.SystemFields.ChangeUser = _context.UserName;
			await AddMissingPicklistValuesAsync(atm, tu);
			Storage.TranslationUnit s = await ToStorageTuAsync(atm, tu);
			s.Id = current.Id;
			s.Guid = current.Guid;
			// Source and target are each compared by hash and exact text, and the storage is told
			// which of them changed.
			bool sourceChanged = s.Source.Hash != current.Source.Hash || !string.Equals(s.Source.Text, current.Source.Text, StringComparison.Ordinal);
			bool targetChanged = s.Target.Hash != current.Target.Hash || !string.Equals(s.Target.Text, current.Target.Text, StringComparison.Ordinal);
			await Storage.AddTusAsync(new (Storage.TranslationUnit tu, ImportParameters importParameters)?[] { (s, ImportParameters.ForUpdate(sourceChanged, targetChanged)) },
				atm.StorageTm.FuzzyIndexes, atm.TokenizationSignatureHash, atm.StorageTm.Id);
			return new ImportResult(TranslationMemory.Action.Overwrite) { TuId = new PersistentObjectToken(s.Id, s.Guid) };
		}

		public async Task<int> DeleteTranslationUnitsAsync(PersistentObjectToken tmId, PersistentObjectToken[] tuIds)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			List<PersistentObjectToken> deleted = await Storage.DeleteTusAsync(tmId.Id, tuIds.ToList(), atm.Tm.TextContextMatchType, true);
			// Only non-null tokens returned by the storage count as deleted.
			return deleted.Count(t => t != null);
		}

		public async Task<int> DeleteAllTranslationUnitsAsync(PersistentObjectToken tmId)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			int count = 0;
			while (true)
			{
				// Always fetches the first ids again and relies on deleted units no longer being
				// listed. For example, 2500 units go in batches of 1000, 1000 and 500, then an
				// empty list returns 2500.
				List<PersistentObjectToken> ids = await Storage.GetTuIdsAsync(tmId.Id, 0, 1000, true);
				if (ids.Count == 0)
					return count;
				count += (await Storage.DeleteTusAsync(tmId.Id, ids, atm.Tm.TextContextMatchType, true)).Count(t => t != null);
			}
		}

		/// <summary>
		/// Deletes the units of the iterator's next batch (those that meet its filter).
		/// </summary>
		public async Task<int> DeleteTranslationUnitsAsync(PersistentObjectToken tmId, RegularIterator iter)
		{
			// The batch comes from the iterator, so the caller repeats this until it returns 0.
			List<TranslationUnit> batch = await GetTranslationUnitsAsync(tmId, iter);
			if (batch.Count == 0)
				return 0;
			return await DeleteTranslationUnitsAsync(tmId, batch.Select(t => t.ResourceId).ToArray());
		}

		/// <summary>
		/// Applies the script to the units of the iterator's next batch (or to the given units);
		/// returns how many it changed.
		/// </summary>
		public async Task<int> EditTranslationUnitsAsync(PersistentObjectToken tmId, EditScript script, EditUpdateMode mode, IList<TranslationUnit> tus)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			// The script is checked against the memory's fields before any unit is touched.
			script.Validate(atm.Fields);
			int changed = 0;
			foreach (TranslationUnit tu in tus)
			{
				// Units the script leaves unchanged are not written, and units whose update
				// returns an error are not counted.
				if (!script.Apply(tu))
					continue;
				ImportResult r = await UpdateTranslationUnitAsync(atm, tu);
				if (r.Action != TranslationMemory.Action.Error)
					changed++;
			}
			return changed;
		}

		public async Task<int> ApplyFieldsToTranslationUnitsAsync(PersistentObjectToken tmId, FieldValues values, bool overwrite, PersistentObjectToken[] tuIds)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			int changed = 0;
			foreach (PersistentObjectToken id in tuIds)
			{
				// Ids not found in this memory are skipped without error.
				Storage.TranslationUnit stored = await Storage.GetTuAsync(atm.Fields, tmId.Id, id.Id, false);
				if (stored == null)
					continue;
				TranslationUnit tu = await ToTmTuAsync(stored, atm);
				// Assign replaces the field values and Merge adds to them; only units that either
				// call reports as changed get their picklists completed and their header written.
				bool c = overwrite ? tu.FieldValues.Assign(values) : tu.FieldValues.Merge(values);
				if (!c)
					continue;
				await AddMissingPicklistValuesAsync(atm, tu);
				stored.Attributes = ToAttributes(atm, tu.FieldValues);
				await Storage.UpdateTuHeaderAsync(stored, true);
				changed++;
			}
			return changed;
		}

		/// <summary>
		/// Tokenizes the units of the iterator's next batch again and rewrites their hashes and
		/// fuzzy features; returns whether there were units.
		/// </summary>
		public async Task<bool> ReindexTranslationUnitsAsync(PersistentObjectToken tmId, RegularIterator iter)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			List<TranslationUnit> batch = await GetTranslationUnitsAsync(tmId, iter);
			if (batch.Count == 0)
				return false;
			List<Storage.TranslationUnit> stored = new List<Storage.TranslationUnit>();
			foreach (TranslationUnit tu in batch)
			{
				// Clearing the tokens makes ToStorageTuAsync tokenize with the memory's current
				// tools, so hashes and features follow its present settings.
				tu.SourceSegment.Tokens = null;
				tu.TargetSegment.Tokens = null;
				stored.Add(await ToStorageTuAsync(atm, tu));
			}
			// Writes indices only, using the memory's fuzzy indexes, tokenization signature and
			// text context match type.
			await Storage.UpdateTuIndicesAsync(stored, atm.StorageTm.FuzzyIndexes, atm.TokenizationSignatureHash, atm.Tm.TextContextMatchType);
			return true;
		}

		#endregion
	}
}
