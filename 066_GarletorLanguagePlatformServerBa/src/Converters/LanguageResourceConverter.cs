/*
 * Converts language resources and their templates between the REST SDK model and the client entity
 * model. A template is turned into an entity whose resources are flattened from each REST
 * resource, because one REST resource can yield several entities. Recognizer definitions are
 * serialized into binary FST payloads, and date-time recognizers are expanded into entities
 * through DateTimePatternComputer. MergeDateTimes groups entities the other way: per culture, it
 * folds date-time and currency-mask entities into one entity. Convert(entity) hands the build of a
 * REST resource to LanguageResourceFactory, and the other Convert overloads map enums and lists in
 * both directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.Api.DataAccess;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Resources.Recognizers;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.LanguageResourceFactory;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.Tm.Interfaces;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Recognizers;
using CurrencyFormat = Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat;
using CurrencySymbolPosition = Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition;
using RestLanguageResourceType = Garletor.TmService.Sdk.Model.RestLanguageResourceType;
using SeparatorCombination = Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination;
using Unit = Garletor.LanguagePlatform.Core.Tokenization.Unit;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    internal static class LanguageResourceConverter
	{
		/// <summary>
		/// Id and UniqueId both come from LanguageResourceTemplateId, and the same id is passed
		/// down so every converted resource holds a reference back to this template.
		/// </summary>
		internal static LanguageResourceTemplateEntity CreateLanguageResourceTemplateEntity(RestLanguageResourceTemplate template)
		{
            LanguageResourceTemplateEntity templateEntity = new LanguageResourceTemplateEntity();
            templateEntity.Id = new Identity(template.LanguageResourceTemplateId);
            templateEntity.UniqueId = template.LanguageResourceTemplateId; 
            templateEntity.Name = template.Name;
            templateEntity.Description = template.Description;
            templateEntity.LanguageResources = CreateLanguageResourceEntityCollection(template.LanguageResourceTemplateId, template.LanguageResources);
			templateEntity.ParentResourceGroupPath = template.Location;
			// A null or empty OwnerId gives Guid.Empty; a non-empty string that is not a GUID
			// makes Guid.Parse throw a FormatException.
			templateEntity.ResourceGroupId= string.IsNullOrEmpty(template.OwnerId) ? Guid.Empty : Guid.Parse(template.OwnerId);
            templateEntity.IsTmSpecific = template.IsTmSpecific;   
            // Recognizers, WordCountFlags and TokenizerFlags are copied as they are, with no
            // mapping.
            templateEntity.Recognizers = template.Recognizers;
            templateEntity.WordCountFlags = template.WordCountFlags;
            templateEntity.TokenizerFlags = template.TokenizerFlags;
			return templateEntity;
		}

		/// <summary>
		/// SelectMany is used because CreateLanguageResourceEntity returns a sequence, which may be
		/// empty or have several items for date-time resources; ToList also forces that method's
		/// deferred query.
		/// </summary>
		internal static EntityCollection<LanguageResourceEntity> CreateLanguageResourceEntityCollection(Guid languageResourceTemplateId, List<RestLanguageResource> languageResources)
		{
			var converted = new EntityCollection<LanguageResourceEntity>(
				languageResources.SelectMany(r => CreateLanguageResourceEntity(languageResourceTemplateId, r)).ToList())
			{
                // Marks the collection as already populated from the server data.
                IsLoaded = true
			};

            return converted;
		}

        internal static IEnumerable<LanguageResourceEntity> CreateLanguageResourceEntity(Guid languageResourceTemplateId, RestLanguageResource languageResource)
        {
			// Date-time recognizers are the only type that can produce zero or many entities;
			// every other type goes to the single-entity path below.
			if (languageResource.Type == Garletor.TmService.Sdk.Model.RestLanguageResourceType.DateTimeRecognizer)
            {
	            // CultureName must be a culture name that CultureInfo accepts; otherwise the
	            // constructor throws before any conversion happens.
	            var culture       = new CultureInfo(languageResource.CultureName);
	            // The cast relies on the object's runtime type matching its Type; a mismatch
	            // throws InvalidCastException.
	            var dateResources = (RecognizerResourceResponse<DateTimeRecognizerDefinition>)languageResource;
	            var patterns      = dateResources.Definition.Patterns;
	            // A null pattern list makes patterns?.Count null, and null > 0 is false, so both
	            // null and empty lists give an empty result and the method yields no entities.
	            var computedRes   = patterns?.Count > 0 ? 
		            DateTimePatternComputer.GetDateTimeLanguageResources(culture, 
			                                                                LanguageMetadata.GetMetadata(culture.Name),
			                                                                patterns,
			                                                                true) : 
		            new List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)>();
	            // Entries equal to "NULL", in any letter case, are removed in place from each
	            // computed pattern list before the empty check below.
	            computedRes.ForEach(t => { t.Item4?.Patterns?.RemoveAll(p => p.Equals("NULL", StringComparison.OrdinalIgnoreCase)); });
                // The query is deferred. Tuples left with no patterns are dropped, and each
                // remaining one becomes an entity typed by its third item and holding its fourth
                // item serialized. All of these share the REST resource's id, so one id can appear
                // on several entities.
                return computedRes
					   .Where(t => t.Item4?.Patterns?.Count > 0)
					   .Select(t => new LanguageResourceEntity
					   {
						   Id                      = new Identity(languageResource.LanguageResourceId),
						   UniqueId                = languageResource.LanguageResourceId,
						   CultureName             = languageResource.CultureName,
						   Data                    = t.Item4.ToBinary(),
						   Type                    = t.Item3,
						   LanguageResourceTemplate = new EntityReference<LanguageResourceTemplateEntity>(languageResourceTemplateId)
					   });
            }
 
            // Every non-date-time resource maps to exactly one entity. ConvertDataFromServerFormat
            // supplies its data and Convert supplies its type.
            return new[]
            {
                new LanguageResourceEntity
                {
                    Id = new Identity(languageResource.LanguageResourceId),
                    UniqueId = languageResource.LanguageResourceId,
                    CultureName = languageResource.CultureName,
                    Data = ConvertDataFromServerFormat(languageResource),
                    Type = Convert(languageResource.Type),
                    LanguageResourceTemplate = new EntityReference<LanguageResourceTemplateEntity>(languageResourceTemplateId)
                }
            };
        }

        /// <summary>
        /// Maps the REST type to the entity type. DateTimeRecognizer is not listed because the
        /// method above handles it on its own path, and any unlisted value yields Unknown.
        /// </summary>
        private static LanguageResourceType Convert(RestLanguageResourceType type)
        {
            switch (type)
            {
                case RestLanguageResourceType.Tokenizer:
                    {
                        return LanguageResourceType.Tokenizer;
                    }
                case RestLanguageResourceType.Spellchecker:
                    {
                        return LanguageResourceType.Spellchecker;
                    }
                case RestLanguageResourceType.LexiconLookup:
                    {
                        return LanguageResourceType.LexiconLookup;
                    }
                case RestLanguageResourceType.Thesaurus:
                    {
                        return LanguageResourceType.Thesaurus;
                    }
				case RestLanguageResourceType.NumberRecognizer:
	                {
						return LanguageResourceType.NumberFstEx;
	                }
				case RestLanguageResourceType.MeasurementRecognizer:
	                {
						return LanguageResourceType.MeasureFstEx;
	                }
				case RestLanguageResourceType.CurrencyRecognizer:
	                {
						return LanguageResourceType.CurrencyFstEx;
	                }
                default:
                    {
                        return LanguageResourceType.Unknown;
                    }
            }
        }

        /// <summary>
        /// Reverse mapping of entity types to REST types. A null type, UserLanguageResource and any
        /// unlisted value all end at Unknown.
        /// </summary>
        internal static RestLanguageResourceType Convert(LanguageResourceType? type)
        {
	        if (type != null)
	        {
		        switch (type.Value)
		        {
			        // break leaves the switch, so this type falls through to the Unknown return at
			        // the end.
			        case LanguageResourceType.UserLanguageResource:
				        break;
			        case LanguageResourceType.Tokenizer:
			        {
				        return RestLanguageResourceType.Tokenizer;
			        }
			        case LanguageResourceType.Spellchecker:
			        {
				        return RestLanguageResourceType.Spellchecker;
			        }
			        case LanguageResourceType.LexiconLookup:
			        {
				        return RestLanguageResourceType.LexiconLookup;
			        }
			        case LanguageResourceType.Thesaurus:
			        {
				        return RestLanguageResourceType.Thesaurus;
			        }
			        case LanguageResourceType.NumberFstEx:
			        {
				        return RestLanguageResourceType.NumberRecognizer;
			        }
			        case LanguageResourceType.CurrencyFstEx:
			        {
				        return RestLanguageResourceType.CurrencyRecognizer;
			        }
			        // These four entity types all map to DateTimeRecognizer, the same four that
			        // MergeDateTimes folds into one entity per culture.
			        case LanguageResourceType.CurrencyFstMask:
			        case LanguageResourceType.DateTimeFstEx32:
			        case LanguageResourceType.DateTimeFstEx64:
			        case LanguageResourceType.DateTimeFstEx:
			        {
				        return RestLanguageResourceType.DateTimeRecognizer;
			        }
			        case LanguageResourceType.MeasureFstEx:
			        {
				        return RestLanguageResourceType.MeasurementRecognizer;
			        }
		        }
	        }

	        return RestLanguageResourceType.Unknown;
        }

        internal static RestLanguageResource Convert(LanguageResourceEntity entity, bool includeResourceId = true)
		{
			// The entity's UniqueId is sent only when requested and present; otherwise the factory
			// receives Guid.Empty.
			var resourceid = includeResourceId && entity.UniqueId.HasValue ? entity.UniqueId.Value : Guid.Empty;

			var factory = new LanguageResourceFactory.LanguageResourceFactory();
			return factory.GetLanguageResource(entity, resourceid);
		}

		/// <summary>
		/// For each culture, collects its DateTimeFstEx, DateTimeFstEx32, DateTimeFstEx64 and
		/// CurrencyFstMask entities and removes them from the sequence. It concatenates their
		/// decoded patterns and writes them into the first such entity, which is then appended at
		/// the end. For example, DateTimeFstEx with patterns A and B plus CurrencyFstMask with C
		/// yields one DateTimeFstEx entity holding A, B and C.
		/// </summary>
		internal static IEnumerable<LanguageResourceEntity> MergeDateTimes(EntityCollection<LanguageResourceEntity> languageResources)
		{
			if (languageResources == null)
			{
				// A null input gives a null result rather than an empty sequence.
				return null;
			}

			// The culture list is taken once, before the loop reshapes the sequence.
			var languages = languageResources.Select(e => e.CultureName).Distinct().ToArray();
			IEnumerable<LanguageResourceEntity> allEntities = languageResources;
			foreach (var language in languages)
			{
				// ToArray snapshots the matches so that Except and the merge below work on the
				// same entity instances.
				var dateEntities = allEntities
					.Where(e => e.CultureName == language &&
								(e.Type == LanguageResourceType.DateTimeFstEx
								 || e.Type == LanguageResourceType.DateTimeFstEx32
								 || e.Type == LanguageResourceType.DateTimeFstEx64
								 || e.Type == LanguageResourceType.CurrencyFstMask)).ToArray();
				if (dateEntities.Length == 0)
				{
					continue;
				}

				// Except compares by default equality and yields distinct elements, so repeated
				// references to one entity remain only once in the result.
				allEntities = allEntities.Except(dateEntities);
				var dateTime = new DateTimeFSTEx
				{
					Patterns = dateEntities.SelectMany(p => DateTimeFSTEx.FromBinary(p.Data).Patterns).ToList()
				};
				// The first entity is changed in place: its Id, Type and culture are kept and only
				// Data is replaced. The caller's collection therefore sees the merged data.
				var dateTimeEntity = dateEntities[0];
				dateTimeEntity.Data = dateTime.ToBinary();
				allEntities = allEntities.Append(dateTimeEntity);
			}

			// The result is a lazy Except and Append chain over the input; it is evaluated only
			// when enumerated.
			return allEntities;
		}

		/// <summary>
		/// Wraps the converted separator combinations in a NumberFSTEx and returns its binary form.
		/// </summary>
		private static byte[] ToBinary(NumberRecognizerDefinition recognizerDefinition)
		{
			var numbers = new NumberFSTEx
			{
				SeparatorCombinations = Convert(recognizerDefinition.SeparatorCombinations)
			};
			return numbers.ToBinary();
		}

        /// <summary>
        /// Wraps the converted currency formats in a CurrencyFSTEx and returns its binary form.
        /// </summary>
        private static byte[] ToBinary(CurrencyRecognizerDefinition definition)
        {
            var numbers = new CurrencyFSTEx
            {
                CurrencyFormats =  Convert(definition.CurrencyFormats)
            };
            return numbers.ToBinary();
        }

        private static List<SeparatorCombination> Convert(List<Garletor.TmService.Sdk.Model.Recognizers.SeparatorCombination> separatorCombinations)
        {
	        // Only the group and decimal separators are carried over, and the third constructor
	        // argument is always false.
	        return separatorCombinations.Select(s => new SeparatorCombination(s.GroupSeparators, s.DecimalSeparators, false))
		        .ToList();
        }

        internal static List<Garletor.TmService.Sdk.Model.Recognizers.SeparatorCombination> Convert(List<SeparatorCombination> separatorCombinations)
        {
	        // Copies just the decimal and group separators into the SDK type.
	        return separatorCombinations.Select(s => new Garletor.TmService.Sdk.Model.Recognizers.SeparatorCombination 
	                                            {
		                                            DecimalSeparators = s.DecimalSeparators,
		                                            GroupSeparators = s.GroupSeparators
	                                            } )
		        .ToList();
        }

        /// <summary>
        /// Copies symbol and category as they are, and maps each symbol position through the
        /// element Convert.
        /// </summary>
        internal static List<Garletor.TmService.Sdk.Model.Recognizers.CurrencyFormat> Convert(List<CurrencyFormat> currencyFormats)
        {
	        return currencyFormats.Select(c => new Garletor.TmService.Sdk.Model.Recognizers.CurrencyFormat
	                                      {
		                                      Symbol = c.Symbol,
		                                      Category = c.Category,
		                                      CurrencySymbolPositions = Convert(c.CurrencySymbolPositions),
	                                      }).ToList();
        }

        private static List<CurrencyFormat> Convert(List<Garletor.TmService.Sdk.Model.Recognizers.CurrencyFormat> currencyFormats)
        {
	        return currencyFormats.Select(c => new CurrencyFormat
	                                      {
		                                      Symbol = c.Symbol,
		                                      Category = c.Category,
		                                      CurrencySymbolPositions = Convert(c.CurrencySymbolPositions),
	                                      }).ToList();
        }

        private static List<Garletor.TmService.Sdk.Model.Recognizers.CurrencySymbolPosition> Convert(List<CurrencySymbolPosition> currencySymbolPositions)
        {
	        // Maps each position element by element, keeping list order.
	        return currencySymbolPositions.Select(Convert).ToList();
        }

        private static List<CurrencySymbolPosition> Convert(List<Garletor.TmService.Sdk.Model.Recognizers.CurrencySymbolPosition> currencySymbolPositions)
        {
	        return currencySymbolPositions.Select(Convert).ToList();
        }

        /// <summary>
        /// Only Suffix maps to Suffix; any other value, including ones added later, becomes Prefix.
        /// </summary>
        private static Garletor.TmService.Sdk.Model.Recognizers.CurrencySymbolPosition Convert(CurrencySymbolPosition currencySymbolPosition)
        {
	        switch (currencySymbolPosition)
	        {
		        case CurrencySymbolPosition.Suffix:
			        return Garletor.TmService.Sdk.Model.Recognizers.CurrencySymbolPosition.Suffix;
		        default:
			        return Garletor.TmService.Sdk.Model.Recognizers.CurrencySymbolPosition.Prefix;
	        }
        }

        private static CurrencySymbolPosition Convert(Garletor.TmService.Sdk.Model.Recognizers.CurrencySymbolPosition currencySymbolPosition)
        {
	        // Same rule in the other direction: Suffix stays Suffix and everything else becomes
	        // Prefix.
	        switch (currencySymbolPosition)
	        {
		        case Garletor.TmService.Sdk.Model.Recognizers.CurrencySymbolPosition.Suffix:
			        return CurrencySymbolPosition.Suffix;
		        default:
			        return CurrencySymbolPosition.Prefix;
	        }
        }

        /// <summary>
        /// The three recognizer types are cast to their typed response and their definition is
        /// serialized to bytes. Any other type passes its Data through unchanged.
        /// </summary>
        private static byte[] ConvertDataFromServerFormat(RestLanguageResource restLanguageResource)
        {
	        switch (restLanguageResource.Type)
	        {
		        case RestLanguageResourceType.NumberRecognizer:
			        {
				        var recognizerResource = (RecognizerResourceResponse<NumberRecognizerDefinition>)restLanguageResource;
				        return ToBinary(recognizerResource.Definition);
			        }
		        case RestLanguageResourceType.CurrencyRecognizer:
			        {
				        var recognizerResource  = (RecognizerResourceResponse<CurrencyRecognizerDefinition>)restLanguageResource;
				        return ToBinary(recognizerResource.Definition);
			        }
		        case RestLanguageResourceType.MeasurementRecognizer:
			        {
				        var recognizerResource = (RecognizerResourceResponse<MeasurementRecognizerDefinition>)restLanguageResource;
				        return ToBinary(recognizerResource.Definition);
			        }
		        default:
			        {
				        return restLanguageResource.Data;
			        }
	        }
        }

        /// <summary>
        /// Null values stay null. The Unit enum is written by name with ToString, which is the form
        /// that ToBinary below parses back.
        /// </summary>
        internal static Dictionary<string, UnitDefinition> Convert(Dictionary<string, CustomUnitDefinition> unitDefinitions)
        {
	        return unitDefinitions.ToDictionary(kvp => kvp.Key, kvp => kvp.Value == null ?
                                               null :
                                                new UnitDefinition
                                                {
	                                                Unit = kvp.Value.Unit.ToString(),
	                                                CategoryName = kvp.Value.CategoryName
                                                });
        }

        private static byte[] ToBinary(MeasurementRecognizerDefinition definition)
        {
	        var measure = new MeasureFSTEx
	        {
		        UnitDefinitions = definition.UnitDefinitions.ToDictionary(kvp => kvp.Key, kvp =>
                                         {
	                                         // A missing definition or a missing unit name gives a
	                                         // null entry instead of a parse attempt.
	                                         if (kvp.Value?.Unit == null)
	                                         {
		                                         return null;
	                                         }

	                                         // Enum.Parse is case-sensitive here and throws
	                                         // ArgumentException for a name that is not a Unit
	                                         // member.
	                                         return new CustomUnitDefinition
	                                                {
		                                                Unit = (Unit)Enum.Parse(typeof(Unit), kvp.Value.Unit),
		                                                CategoryName = kvp.Value.CategoryName
                                                };
                                         })
	        };
	        return measure.ToBinary();
        }
    }
}
