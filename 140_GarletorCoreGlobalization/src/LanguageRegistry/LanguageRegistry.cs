using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Garletor.Core.Globalization.Async;
using Garletor.Core.Globalization.Async.LanguageRegistry;


namespace Garletor.Core.Globalization.LanguageRegistry
{
	public class LanguageRegistry
	{
		/// <summary>
		/// This contains a list of all the languages known to the Registry and their aliases
		/// </summary>
		[JsonProperty(Order = 2)] 
		public IList<LanguageBase> AllLanguages;

		// Validates all of the data in the given languages.
		// Throws LanguageRegistryException if validation fails.
		// Does not validate regions.
		internal static void Validate(IList<LanguageData> languages)
		{
			// Put these into maps.
			// First build a map of all things that are language codes.
			// We build this first to make sure looking up language keys manually using
			// the language code only never finds aliases
			LanguageCodeDictionary<LanguageData> byCode = new LanguageCodeDictionary<LanguageData>();
			// Aliases sit in their own map so that a lookup in byCode never matches an alias.
			LanguageCodeDictionary<LanguageData> byAlias = new LanguageCodeDictionary<LanguageData>();
			foreach (LanguageData lang in languages)
			{
				// make sure the language code doesn't clash with another one
				if (byCode.ContainsKey(lang.LanguageCode))
				{
					throw new LanguageRegistryException("Duplicate LanguageCode '" + lang.LanguageCode + "'");
				}
				// A language code may not also be used as an alias by a language that appears
				// earlier in the list.
				if (byAlias.TryGetValue(lang.LanguageCode, out var other))
				{
					throw new LanguageRegistryException(lang.LanguageCode + " '" + lang.LanguageCode + "' also exists as an alias for " + other.LanguageCode);
				}

				// make sure none of the aliases or the language code clash with other language codes
				if (lang.Aliases != null)
				{
					LanguageCodeHashSet aliases = new LanguageCodeHashSet(lang.Aliases);
					// The set removes duplicates, so a lower count means one alias is repeated,
					// subject to the set's code comparison.
					if (aliases.Count != lang.Aliases.Count)
					{
						throw new LanguageRegistryException("Aliases for " + lang.LanguageCode + " are not unique: " + String.Join(",", lang.Aliases));
					}

					foreach (var alias in lang.Aliases)
					{
						// Only languages already seen are checked here. A later language whose
						// code equals this alias is caught by the alias check when its turn comes.
						if (byCode.ContainsKey(alias))
						{
							throw new LanguageRegistryException(lang.LanguageCode + " has alias " + alias + " but this is also a language");
						}
						if (byAlias.TryGetValue(alias, out other))
						{
							throw new LanguageRegistryException(lang.LanguageCode + " and " + other.LanguageCode + " both have alias " + alias);
						}
					}
				}

				// insert new mappings
				byCode.TryAdd(lang.LanguageCode, lang);
				if (lang.Aliases != null)
				{
					foreach (var alias in lang.Aliases)
					{
						byAlias.TryAdd(alias, lang);
					}
				}
			}

			// Map descriptions
			var seenDisplayNames = new List<string>();

			// OK, everything clashes is checked. Now do the more complex relational stuff.
			foreach (LanguageData lang in languages)
			{
				// Relational checks run only after every code is in byCode, so a parent or default
				// may be listed after the language that refers to it.
				ValidateLanguageDisplayName(seenDisplayNames, lang);
				ValidateLanguage(byCode, lang);
			}
			foreach (LanguageData lang in languages)
			{
				// The hierarchy pass runs last because it indexes the map directly and relies on
				// ValidateLanguage having confirmed that every parent exists.
				CheckHierarchy(byCode, lang, new List<string>(), false);
			}
		}

		private static void ValidateLanguageDisplayName(List<string> displayNames, LanguageData lang)
		{
			// A null English name is treated as an empty string, so two languages without English
			// names also count as duplicates.
			var displayName = lang?.EnglishName ?? String.Empty;
			if (!displayNames.Contains(displayName))
			{
				displayNames.Add(displayName);
				return;
			}

			throw new LanguageRegistryException("Language display name " + displayName + " is used by 2 different cultures");
		}

		// Validate indivisual settings
		private static void ValidateLanguage(LanguageCodeDictionary<LanguageData> map, LanguageData lang)
		{
			// check script metadata and direction
			if ((!String.IsNullOrEmpty(lang.Script))
				&& (!String.IsNullOrEmpty(lang.Direction)))
			{
				// They Script value can now contain multiple values separated by the ';' character,
				// we need to retrieve the 1st one only and use it further for validation
				string[] multipleScripValues = lang.Script.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

				// it could be that none of the values are present
				if (multipleScripValues.Length == 0)
				{
					throw new LanguageRegistryException("Invalid Script value '" + lang.Script + "' for " + lang.LanguageCode);
				}

				// we only grab the first value for now
				string scriptValue = multipleScripValues[0];

				var script = ScriptMetadata.Instance.GetEntryFromCode(scriptValue);
				if (script != null)
				{
					// A missing Rtl flag means ltr. The Direction value must match "rtl" or "ltr"
					// exactly, including case.
					var direction = (script.Rtl ?? false) ? "rtl" : "ltr";
					if (String.CompareOrdinal(direction, lang.Direction) != 0)
					{
						throw new LanguageRegistryException("Direction value '" + lang.Direction + "' for " + lang.LanguageCode + " is invalid or contradicts Script value of '" + lang.Script + "'");
					}
				}
				else
				{
					throw new LanguageRegistryException("Invalid Script value '" + lang.Script + "' for " + lang.LanguageCode);
				}
			}

			// check if specific language
			if (lang.IsNeutral)
			{
				// A neutral language with a code must name a default specific language, and a
				// specific one must name a parent.
				if ((!String.IsNullOrEmpty(lang.LanguageCode))
				&& (String.IsNullOrEmpty(lang.DefaultSpecificLanguageCode)))
					throw new LanguageRegistryException("Neutral language must have a default specific code: " + lang.LanguageCode);
			}
			else
			{
				// check if there's no parent language code
				if ((string.IsNullOrEmpty(lang.ParentLanguageCode))
				 && (!string.IsNullOrEmpty(lang.LanguageCode)))
					throw new LanguageRegistryException("Non-neutral language must have a parent language code: " + lang.LanguageCode);
			}

			// Check parent language:
			if (!string.IsNullOrEmpty(lang.ParentLanguageCode))
			{
				if (!map.ContainsKey(lang.ParentLanguageCode))
				{
					throw new LanguageRegistryException("ParentLanguageCode " + lang.ParentLanguageCode + " not found for Language " + lang.LanguageCode);
				}
			}

			// Check default specific language:
			if (!string.IsNullOrEmpty(lang.DefaultSpecificLanguageCode))
			{
				if (!map.TryGetValue(lang.DefaultSpecificLanguageCode, out var defaultLanguage))
				{
					throw new LanguageRegistryException("DefaultSpecificLanguageCode " + lang.DefaultSpecificLanguageCode + " not found for Language " + lang.LanguageCode);
				}

				// A default must itself have no default, which keeps the resolution a single step.
				if (!string.IsNullOrEmpty(defaultLanguage.DefaultSpecificLanguageCode))
				{
					throw new LanguageRegistryException("DefaultSpecificLanguageCode " + lang.DefaultSpecificLanguageCode + " specified for Language " + lang.LanguageCode + " but itself has a value " + defaultLanguage.DefaultSpecificLanguageCode);
				}
			}
		}

		private static void CheckHierarchy(LanguageCodeDictionary<LanguageData> map, LanguageData lang, List<string> entries, bool hasNonDeprecatedDescendant)
		{
			// The path is stored in lower case so the repeat check further on ignores case.
			entries.Add(lang.LanguageCode.ToLowerInvariant());

			// Walking upward, a deprecated ancestor above any non-deprecated language on the path
			// fails the check.
			if (hasNonDeprecatedDescendant && lang.IsDeprecated)
			{
				throw new LanguageRegistryException("Deprecated parent language has non-deprecated child. Path was " + String.Join(" ", entries));
			}
			hasNonDeprecatedDescendant |= !lang.IsDeprecated;

			// top out at the default value
			if (String.IsNullOrEmpty(lang.ParentLanguageCode))
			{
				return;
			}

			// Stops at more than ten entries on the path, which guards against overly long chains.
			if (entries.Count > 10)
			{
				throw new LanguageRegistryException("Parent language path too deep. Path was " + String.Join(" ", entries));
			}

			if (entries.Contains(lang.ParentLanguageCode.ToLowerInvariant()))
			{
				throw new LanguageRegistryException("Parent language path repeats " + lang.ParentLanguageCode + ". Path was " + String.Join(" ", entries));
			}

			// check the parent language
			CheckHierarchy(map, map[lang.ParentLanguageCode], entries, hasNonDeprecatedDescendant);
		}
	}
}
