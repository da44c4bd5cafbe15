/*
 * Builds a single set of field definitions for a project or for one language direction by
 * collecting the fields of every enabled, available translation memory in the cascade. When a
 * field-definitions provider was supplied, the fields of any enabled Language Cloud providers are
 * then fetched by translation profile and merged in. Both lookups walk the same cascade built by
 * LanguageDirectionHelper.CreateCascade. In both merge steps, a field name that carries two
 * different value types is dropped rather than kept with either type.
 */
using System.Linq;
using Garletor.BestMatchService.TranslationProvider;
using Garletor.BestMatchService.TranslationProvider.Settings.FieldValues;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	public class FieldDefinitionHelper
	{
		/// <summary>
		/// May be null; in that case only local translation memory fields are returned and Language
		/// Cloud providers are never looked up.
		/// </summary>
		private readonly ITranslationEngineFieldDefinitionsProvider _translationEngineFieldValuesProvider;

		public FieldDefinitionHelper(ITranslationEngineFieldDefinitionsProvider translationEngineFieldValuesProvider)
		{
			_translationEngineFieldValuesProvider = translationEngineFieldValuesProvider;
		}

		/// <summary>
		/// With performUpdateOnly set, the cascade predicate marks entries that are not flagged for
		/// update, so only those flagged contribute; the same flag is passed to both the memory and
		/// the provider lookups.
		/// </summary>
		public FieldDefinitionCollection GetFieldsUnion(IProjectConfiguration projectConfiguration, bool performUpdateOnly)
		{
			var translationMemories = GetTranslationMemories(projectConfiguration, performUpdateOnly);

			var fields = GetFieldsUnion(translationMemories);

			if (_translationEngineFieldValuesProvider != null)
			{
				var lcTranslationProviders = GetLanguageCloudTranslationProviders(projectConfiguration, performUpdateOnly);
				// Without this check an empty profile list would be sent to the provider; with no
				// Language Cloud providers the local union is returned as is.
				if (lcTranslationProviders.Count > 0)
				{
					// Each provider's Uri is parsed into settings only to read its translation
					// profile id, giving one id per provider in cascade order.
					var translationProfileIds = (from translationProvider in lcTranslationProviders
						let settings = new BestMatchServiceProviderSettings(translationProvider.Uri)
						select settings.TranslationProfileId).ToList();

					var lcFields = _translationEngineFieldValuesProvider.GetTranslationEnginesFieldDefinitions(translationProfileIds);

					return MergeLocalFieldsWithLCFields(fields, lcFields);
				}
			}

			return fields;
		}

		/// <summary>
		/// Unlike the project overload, this one never consults Language Cloud providers, even when
		/// a definitions provider is present.
		/// </summary>
		public FieldDefinitionCollection GetFieldsUnion(ILanguageDirection languageDirection, bool performUpdateOnly)
		{
			var translationMemories = GetTranslationMemories(languageDirection, performUpdateOnly);

			return GetFieldsUnion(translationMemories);
		}
		/// <summary>
		/// Two passes: first a union keyed by name and value type, with picklist items merged by
		/// name; then removal of every name that occurs with more than one value type.
		/// </summary>
		private FieldDefinitionCollection GetFieldsUnion(System.Collections.Generic.IList<ITranslationMemory> translationMemories)
		{
			FieldDefinitionCollection fields = new FieldDefinitionCollection();
			foreach (ITranslationMemory tm in translationMemories)
			{
				// If reading one memory's fields throws, the exception is swallowed and the loop
				// moves to the next memory; fields already taken from that memory stay in the
				// union.
				try
				{
					var tmFields = tm.FieldDefinitions;
					foreach (FieldDefinition field in tmFields)
					{
						string translationMemoryFieldName = field.Name;
						FieldValueType translationMemoryFieldValueType = field.ValueType;

						FieldDefinition fieldInFieldsUnion = fields.FirstOrDefault(f => 
							f.Name == translationMemoryFieldName &&
							f.ValueType == translationMemoryFieldValueType);

						// The first memory to define a name and type pair supplies the definition;
						// later non-picklist definitions with the same pair are ignored.
						if(fieldInFieldsUnion == null)
						{
							fields.Add(field);
							continue;
						}

						//merge the picklist items
						if(field.IsPicklist)
						{
							// Picklist items are matched by name only, so a later memory adds only
							// the names the union does not have yet.
							var picklistItemsInFieldUnion = fieldInFieldsUnion.PicklistItemNames;
							
							foreach (var picklistItem in field.PicklistItems)
							{
								if (!picklistItemsInFieldUnion.Contains(picklistItem.Name))
								{
									fieldInFieldsUnion.PicklistItems.Add(picklistItem);
								}
							}
							continue;
						}
					}
				}
				catch
				{ }
			}

			//remove fields with the same name, but with different value type
			var fieldsWithTheSameNameAndDifferentValueType = new System.Collections.Generic.HashSet<string>();
			// For example, if memory A has "Client" as text and memory B has "Client" as a
			// picklist, both entries are found here and the name is recorded once.
			foreach (var field in fields)
			{
				string fieldInFieldsUnionName = field.Name;
				FieldValueType fieldInFieldsUnionValueType = field.ValueType;

				FieldDefinition fieldFromTM = fields.FirstOrDefault(f => 
					f.Name == fieldInFieldsUnionName && 
					f.ValueType != fieldInFieldsUnionValueType);

				if (fieldFromTM != null)
				{
					fieldsWithTheSameNameAndDifferentValueType.Add(field.Name);
				}
			}

			// Walking backwards keeps the indexes still to be visited valid after each RemoveAt.
			// Every entry with a recorded name goes, so no type of a conflicting name survives.
			for (int i = fields.Count-1; i >= 0; i--)
			{
				var currentField = fields[i];
				if (fieldsWithTheSameNameAndDifferentValueType.Contains(currentField.Name))
				{
					fields.RemoveAt(i);
				}
			}

			return fields;
		}

		/// <summary>
		/// Memories are concatenated across all language directions without removing duplicates; a
		/// memory shared by two directions is visited twice, which the union tolerates because the
		/// same name and type pair simply merges.
		/// </summary>
		System.Collections.Generic.IList<ITranslationMemory> GetTranslationMemories(IProjectConfiguration projectConfiguration, bool performUpdateOnly)
		{
			var projCascade = new System.Collections.Generic.List<ITranslationMemory>();
			foreach (var languageDirection in projectConfiguration.LanguageDirections)
			{
				projCascade.AddRange(GetTranslationMemories(languageDirection, performUpdateOnly));
			}

			return projCascade;
		}

		System.Collections.Generic.IList<ITranslationMemory> GetTranslationMemories(ILanguageDirection languageDirection, bool performUpdateOnly)
		{
			// The predicate is true only when performUpdateOnly is set and the entry's
			// PerformUpdate is false; with performUpdateOnly false it is false for every entry.
			var cascade = LanguageDirectionHelper.CreateCascade(languageDirection,
								entry => performUpdateOnly && (
														  !entry.ProjectCascadeEntryItem.PerformUpdate),
								null, true, true);

			var tmCascade = new System.Collections.Generic.List<ITranslationMemory>();
			foreach (ProjectCascadeEntry item in cascade.CascadeEntries)
			{
				var tmLanguageDirection = item.TranslationProviderLanguageDirection as ITranslationMemoryLanguageDirection;
				if (tmLanguageDirection == null)
				{
					continue;
				}

				// Entries are skipped if they are not translation memory directions, are disabled,
				// or report their provider as unavailable.
				if (!item.ProjectCascadeEntryData.TranslationProviderItem.Enabled)
				{
					continue;
				}

				if (!tmLanguageDirection.TranslationProvider.StatusInfo.Available)
				{
					continue;
				}

				tmCascade.Add(tmLanguageDirection.TranslationProvider);
			}

			return tmCascade;
		}

		System.Collections.Generic.IList<LanguageCloudTranslationProvider> GetLanguageCloudTranslationProviders(IProjectConfiguration projectConfiguration, bool performUpdateOnly)
		{
			var projCascade = new System.Collections.Generic.List<LanguageCloudTranslationProvider>();
			foreach (var languageDirection in projectConfiguration.LanguageDirections)
			{
				projCascade.AddRange(GetLanguageCloudTranslationProviders(languageDirection, performUpdateOnly));
			}

			return projCascade;
		}

		/// <summary>
		/// Filters the cascade only by provider type and the Enabled flag; provider availability is
		/// not checked here.
		/// </summary>
		System.Collections.Generic.IList<LanguageCloudTranslationProvider> GetLanguageCloudTranslationProviders(ILanguageDirection languageDirection, bool performUpdateOnly)
		{
			var cascade = LanguageDirectionHelper.CreateCascade(languageDirection,
								entry => performUpdateOnly && (
														  !entry.ProjectCascadeEntryItem.PerformUpdate),
								null, true, true);

			var lctpCascade = new System.Collections.Generic.List<LanguageCloudTranslationProvider>();
			foreach (ProjectCascadeEntry item in cascade.CascadeEntries)
			{
				var lctp = item.TranslationProviderLanguageDirection.TranslationProvider as LanguageCloudTranslationProvider;
				if (lctp == null)
				{
					continue;
				}

				if (!item.ProjectCascadeEntryData.TranslationProviderItem.Enabled)
				{
					continue;
				}

				lctpCascade.Add(lctp);
			}

			return lctpCascade;
		}

		/// <summary>
		/// Matches Language Cloud fields to local ones by name alone, unlike the local union, which
		/// matches on name and type.
		/// </summary>
		static FieldDefinitionCollection MergeLocalFieldsWithLCFields(FieldDefinitionCollection localFields, FieldDefinitionCollection lcFields)
		{
			FieldDefinitionCollection mergedFields = new FieldDefinitionCollection();

			mergedFields.AddRange(localFields);

			//for the common fields check the value types. if the value types are not the same, remove the local field from the list.
			foreach (var lcField in lcFields)
			{
				// The lookup also sees Language Cloud fields added earlier in this loop, so a
				// later Language Cloud field with the same name is compared against them too.
				FieldDefinition localField = mergedFields.FirstOrDefault(f => f.Name == lcField.Name);

				if (localField == null)
				{
					mergedFields.Add(lcField);  //appears only in lc fields
					continue;
				}

				// When the types match, the local definition is kept and the Language Cloud one is
				// dropped, so its picklist items are not merged. When they differ, the local field
				// is removed and the Language Cloud field is not added, so the name disappears
				// entirely.
				if (localField.ValueType != lcField.ValueType)
				{
					mergedFields.Remove(localField); //common fields with mismatch in value types are removed
				}
			}

			return mergedFields;
		}
	}
}
