/*
 * Converts language resources between the server's REST models and the desktop entity model, in
 * both directions. Inbound, a template's resources become entities: number, currency and
 * measurement definitions are serialized into binary FST data, other types keep their raw Data,
 * and one date/time recognizer expands into several entities, one per date/time kind. Outbound,
 * entities go through a resource factory, and MergeDateTimes folds each culture's four date/time
 * kinds back into one entity, matching the single server type that Convert maps them to. Paired
 * Convert overloads map enums and lists each way, some of them lossily.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.LanguageResourceFactory;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.Core.LanguageProcessing;
using CurrencyFormat = GARLETOR.ApiClientSDK.GS.Models.TmService.CurrencyFormat;
using CurrencySymbolPosition = GARLETOR.ApiClientSDK.GS.Models.TmService.CurrencySymbolPosition;
using SeparatorCombination = GARLETOR.ApiClientSDK.GS.Models.TmService.SeparatorCombination;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
	internal static class LanguageResourceConverter
	{
		/// <summary>
		/// Maps a server template to a desktop entity. A null or empty OwnerId gives Guid.Empty,
		/// and any other value goes through Guid.Parse, which throws on a malformed id.
		/// </summary>
		internal static LanguageResourceTemplateEntity CreateLanguageResourceTemplateEntity(RestLanguageResourceTemplate template)
		{
			return new LanguageResourceTemplateEntity
			{
				Id = new ItemIdentity( template.LanguageResourceTemplateId ),
				UniqueId = template.LanguageResourceTemplateId,
				Name = template.Name,
				Description = template.Description,
				LanguageResources = CreateLanguageResourceEntityCollection( template.LanguageResources ),
				ParentResourceGroupPath = template.Location,
				ResourceGroupId = string.IsNullOrEmpty( template.OwnerId ) ? Guid.Empty : Guid.Parse( template.OwnerId ),
				IsTmSpecific = template.IsTmSpecific,
				Recognizers = template.Recognizers,
				WordCountFlags = template.WordCountFlags,
				TokenizerFlags = (TokenizerFlags.BreakOnHyphen | TokenizerFlags.BreakOnDash | TokenizerFlags.BreakOnApostrophe).ToString()
			};
		}

		/// <summary>
		/// SelectMany is used because one REST resource can yield several entities (a date/time
		/// recognizer) or none (a recognizer left with no patterns). IsLoaded marks the collection
		/// as already populated.
		/// </summary>
		internal static ItemCollection<LanguageResourceEntity> CreateLanguageResourceEntityCollection(
			List<RestLanguageResource> languageResources)
		{
			return new ItemCollection<LanguageResourceEntity>(
				languageResources.SelectMany( r => CreateLanguageResourceEntity( r ) ).ToList() ) { IsLoaded = true };
		}

		internal static IEnumerable<LanguageResourceEntity> CreateLanguageResourceEntity(
			RestLanguageResource languageResource)
		{
			if( languageResource.Type == RestLanguageResourceType.DateTimeRecognizer )
				return CreateLanguageResourceEntityForDateTimeRecognizer( languageResource );

			// DateTimeRecognizer is handled above, so the private Convert used for Type here never
			// needs a case for it.
			return new[]
			{
				new LanguageResourceEntity
				{
					Id = new ItemIdentity( languageResource.LanguageResourceId ),
					UniqueId = languageResource.LanguageResourceId,
					CultureName = languageResource.CultureName,
					Data = ConvertDataFromServerFormat( languageResource ),
					Type = Convert( languageResource.Type )
				}
			};
		}

		/// <summary>
		/// The cast throws InvalidCastException if the resource's runtime type is not the date/time
		/// response. Every entity returned shares the one resource id, and they differ in Type,
		/// taken from Item3, and Data, taken from Item4.
		/// </summary>
		private static IEnumerable<LanguageResourceEntity> CreateLanguageResourceEntityForDateTimeRecognizer(
			RestLanguageResource languageResource)
		{
			// Resolves the stable culture synchronously from the async registry.
			var culture = LegacyAsyncHelpers.WrapAsyncCode(() => LanguageRegistryApi.Instance.CultureMetadataManager
				.GetStableCultureInfoAsync(languageResource.CultureName));
			var recognizerResourceResponse =
				(RecognizerResourceResponse<DateTimeRecognizerDefinition>) languageResource;
			var patterns = recognizerResourceResponse.Definition.Patterns;
			// A null or empty pattern list makes the comparison false, giving an empty list and
			// therefore no entities.
			var recognizers = patterns?.Count > 0
				? DateTimePatternComputer.GetDateTimeLanguageResources(culture,
					LanguageRegistryApi.Instance.GetLanguageMetadata( new[] { culture.Name } )[0], patterns, true )
				: new List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)>();

			//remove NULL pattern from MT DateTimeRecognizer patterns
			recognizers.ForEach( t =>
			{
				// Removal is case-insensitive, so "null" and "Null" are dropped too. It changes
				// the pattern lists in place.
				if(t.Item4?.Patterns != null)
					t.Item4.Patterns.RemoveAll( p => p.Equals( "NULL", StringComparison.OrdinalIgnoreCase ));
			});

			// Filtering after the removal drops any kind whose only pattern was "NULL". The query
			// is lazy and runs when the caller enumerates it.
			return recognizers.Where( t => t.Item4?.Patterns?.Count > 0 ).Select( t =>
				new LanguageResourceEntity
				{
					Id = new ItemIdentity( languageResource.LanguageResourceId ),
					UniqueId = languageResource.LanguageResourceId,
					CultureName = languageResource.CultureName,
					Data = t.Item4.ToBinary(),
					Type = t.Item3
				} );
		}

		/// <summary>
		/// All four date/time kinds collapse into the single server DateTimeRecognizer, so this
		/// mapping is not reversible. A null or unlisted type gives Undefined.
		/// </summary>
		internal static RestLanguageResourceType Convert(LanguageResourceType? type)
		{
			if( type != null )
				switch( type.Value )
				{
					case LanguageResourceType.Abbreviations:
						return RestLanguageResourceType.Abbreviations;
					case LanguageResourceType.OrdinalFollowers:
						return RestLanguageResourceType.OrdinalFollowers;
					case LanguageResourceType.SegmentationRules:
						return RestLanguageResourceType.SegmentationRules;
					case LanguageResourceType.Variables:
						return RestLanguageResourceType.Variables;
					case LanguageResourceType.NumberFSTEx:
						return RestLanguageResourceType.NumberRecognizer;
					case LanguageResourceType.CurrencyFSTEx:
						return RestLanguageResourceType.CurrencyRecognizer;
					// The private inverse below has no DateTimeRecognizer case; that type is
					// expanded by CreateLanguageResourceEntityForDateTimeRecognizer instead.
					case LanguageResourceType.LongDateFSTEx:
					case LanguageResourceType.ShortDateFSTEx:
					case LanguageResourceType.LongTimeFSTEx:
					case LanguageResourceType.ShortTimeFSTEx:
						return RestLanguageResourceType.DateTimeRecognizer;
					case LanguageResourceType.MeasurementFSTEx:
						return RestLanguageResourceType.MeasurementRecognizer;
				}

			return RestLanguageResourceType.Undefined;
		}

		/// <summary>
		/// A null value stays null under its key. Unit is sent as its enum name, which the
		/// measurement ToBinary turns back into the enum with Enum.Parse.
		/// </summary>
		internal static Dictionary<string, UnitDefinition> Convert(
			Dictionary<string, CustomUnitDefinition> unitDefinitions)
		{
			return unitDefinitions.ToDictionary( kvp => kvp.Key,
				kvp => kvp.Value == null
					? null
					: new UnitDefinition
					{
						Unit = kvp.Value.Unit.ToString(),
						CategoryName = kvp.Value.CategoryName
					} );
		}

		/// <summary>
		/// When includeResourceId is false or the entity has no UniqueId, the factory gets
		/// Guid.Empty. A new factory is made on each call.
		/// </summary>
		internal static RestLanguageResource Convert(LanguageResourceEntity entity, bool includeResourceId = true)
		{
			var languageResourceId = includeResourceId && entity.UniqueId.HasValue ? entity.UniqueId.Value : Guid.Empty;
			var factory = new LanguageResourceFactory.LanguageResourceFactory();
			return factory.GetLanguageResource( entity, languageResourceId );
		}

		/// <summary>
		/// Outbound currency mapping; each symbol position goes through the element converter, so
		/// Suffix becomes AfterAmount and every other value becomes BeforeAmount.
		/// </summary>
		internal static List<CurrencyFormat> Convert(List<Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat> currencyFormats)
		{
			return currencyFormats.Select( c => new
					CurrencyFormat
				{
					Symbol = c.Symbol,
					Category = c.Category,
					CurrencySymbolPositions = Convert( c.CurrencySymbolPositions ),
				} )
				.ToList();
		}

		internal static List<SeparatorCombination> Convert(List<Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination> separatorCombinations)
		{
			return separatorCombinations.Select( s => new SeparatorCombination
				{
					DecimalSeparators = s.DecimalSeparators,
					GroupSeparators = s.GroupSeparators
				} )
				.ToList();
		}

		/// <summary>
		/// Undefined, DateTimeRecognizer and any unlisted value all fall to the default and give
		/// Undefined.
		/// </summary>
		private static LanguageResourceType Convert(RestLanguageResourceType type)
		{
			switch( type )
			{
				case RestLanguageResourceType.Abbreviations:
					return LanguageResourceType.Abbreviations;
				case RestLanguageResourceType.OrdinalFollowers:
					return LanguageResourceType.OrdinalFollowers;
				case RestLanguageResourceType.SegmentationRules:
					return LanguageResourceType.SegmentationRules;
				case RestLanguageResourceType.Variables:
					return LanguageResourceType.Variables;
				case RestLanguageResourceType.NumberRecognizer:
					return LanguageResourceType.NumberFSTEx;
				case RestLanguageResourceType.CurrencyRecognizer:
					return LanguageResourceType.CurrencyFSTEx;
				case RestLanguageResourceType.MeasurementRecognizer:
					return LanguageResourceType.MeasurementFSTEx;
				default:
					return LanguageResourceType.Undefined;
			}
		}

		/// <summary>
		/// The constructor takes group separators before decimal separators, the reverse of the
		/// property order in the outbound mapping. Case sensitivity is always off.
		/// </summary>
		private static List<Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination> Convert(
			List<SeparatorCombination> separatorCombinations)
		{
			return separatorCombinations.Select( s => new Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination( s.GroupSeparators,
				s.DecimalSeparators, caseSensitive: false ) ).ToList();
		}

		private static List<Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat> Convert(
			List<CurrencyFormat> currencyFormats)
		{
			return currencyFormats.Select( c => new
					Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat
				{
					Symbol = c.Symbol,
					Category = c.Category,
					CurrencySymbolPositions = Convert( c.CurrencySymbolPositions ),
				} )
				.ToList();
		}

		private static List<CurrencySymbolPosition> Convert(
			List<Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition> currencySymbolPositions)
		{
			// Select(Convert) binds to the single-value overload whose parameter matches the
			// element type.
			return currencySymbolPositions.Select( Convert ).ToList();
		}

		private static List<Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition> Convert(
			List<CurrencySymbolPosition> currencySymbolPositions)
		{
			return currencySymbolPositions.Select( Convert ).ToList();
		}

		private static CurrencySymbolPosition Convert(
			Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition currencySymbolPosition)
		{
			// Any value other than Suffix, including unknown ones, maps to BeforeAmount.
			return currencySymbolPosition == Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition.Suffix
				? CurrencySymbolPosition.AfterAmount
				: CurrencySymbolPosition.BeforeAmount;
		}

		private static Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition Convert(
			CurrencySymbolPosition currencySymbolPosition)
		{
			// Any value other than AfterAmount maps to Prefix, as in the opposite direction.
			return currencySymbolPosition == CurrencySymbolPosition.AfterAmount
				? Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition.Suffix
				: Garletor.LanguagePlatform.Core.Tokenization.CurrencySymbolPosition.Prefix;
		}

		/// <summary>
		/// Returns null for a null input. For each distinct culture the date/time entities are
		/// taken out, their patterns are concatenated in collection order, and one entity carrying
		/// them is appended. For example, LongDate with 2 patterns and ShortTime with 3 for one
		/// culture become one LongDateFSTEx entity with 5 patterns. Entities of other types keep
		/// their order, and merged ones come last.
		/// </summary>
		internal static IEnumerable<LanguageResourceEntity> MergeDateTimes(
			ItemCollection<LanguageResourceEntity> languageResources)
		{
			if( languageResources == null ) return null;

			var cultureNames =
				languageResources.Select( e => e.CultureName )
					.Distinct()
					.ToArray();

			IEnumerable<LanguageResourceEntity> result = languageResources;
			foreach( var language in cultureNames )
			{
				// ToArray fixes this culture's matches now, because result is a deferred chain
				// that gains another Except and Append on each pass.
				var datesTimes = result.Where( e => e.CultureName == language &&
					( e.Type == LanguageResourceType.LongTimeFSTEx ||
					e.Type == LanguageResourceType.ShortTimeFSTEx ||
					e.Type == LanguageResourceType.LongDateFSTEx ||
					e.Type == LanguageResourceType.ShortDateFSTEx ) )
					.ToArray();

				if( datesTimes.Length <= 0 ) continue;

				// Except yields each remaining element only once, judged by the entities'
				// equality.
				result = result.Except( datesTimes );
				var res = new DateTimeFSTEx
				{
					Patterns = datesTimes.SelectMany( p => DateTimeFSTEx.FromBinary( p.Data ).Patterns ).ToList()
				};
				// The first entity is reused, so the merged one keeps its Id, CultureName and
				// Type. Setting Data changes that object in the caller's collection.
				var dateTime = datesTimes[0];
				dateTime.Data = res.ToBinary();
				result = result.Append( dateTime );
			}

			return result;
		}

		/// <summary>
		/// Only the separator combinations are carried into the number FST.
		/// </summary>
		private static byte[] ToBinary(NumberRecognizerDefinition recognizerDefinition)
		{
			var numberFstexXmlSerializer = new NumberFSTEx
			{
				SeparatorCombinations = Convert( recognizerDefinition.SeparatorCombinations ),
			};

			return numberFstexXmlSerializer.ToBinary();
		}

		private static byte[] ToBinary(CurrencyRecognizerDefinition definition)
		{
			var currencyRecognizerFstex = new CurrencyFSTEx
			{
				CurrencyFormats = Convert( definition.CurrencyFormats )
			};

			return currencyRecognizerFstex.ToBinary();
		}

		/// <summary>
		/// A null value or a null Unit gives null for that key. Enum.Parse is case-sensitive and
		/// throws on a unit name the enum does not define.
		/// </summary>
		private static byte[] ToBinary(MeasurementRecognizerDefinition definition)
		{
			var measureFstexXmlSerializer = new MeasureFSTEx
			{
				UnitDefinitions = definition.UnitDefinitions.ToDictionary( kvp => kvp.Key,
					kvp => kvp.Value?.Unit == null
						? null
						: new CustomUnitDefinition
						{
							Unit = (Unit)Enum.Parse( typeof( Unit ), kvp.Value.Unit ),
							CategoryName = kvp.Value.CategoryName
						} )
			};

			return measureFstexXmlSerializer.ToBinary();
		}

		/// <summary>
		/// Each cast throws if the runtime type does not match the declared resource type. Types
		/// without a definition, such as abbreviations or segmentation rules, return the server's
		/// Data unchanged.
		/// </summary>
		private static byte[] ConvertDataFromServerFormat(RestLanguageResource restLanguageResource)
		{
			switch( restLanguageResource.Type )
			{
				case RestLanguageResourceType.NumberRecognizer:
					var numberRecognizerDefinition = (RecognizerResourceResponse<NumberRecognizerDefinition>) restLanguageResource;
					return ToBinary( numberRecognizerDefinition.Definition );

				case RestLanguageResourceType.CurrencyRecognizer:
					var currencyRecognizerDefinition = (RecognizerResourceResponse<CurrencyRecognizerDefinition>) restLanguageResource;
					return ToBinary( currencyRecognizerDefinition.Definition );

				case RestLanguageResourceType.MeasurementRecognizer:
					var measurementRecognizerDefinition =
						(RecognizerResourceResponse<MeasurementRecognizerDefinition>) restLanguageResource;
					return ToBinary( measurementRecognizerDefinition.Definition );

				default:
					return restLanguageResource.Data;
			}
		}
	}
}
