/*
 * Converts a legacy XML file type settings file into a GeneratedSettings result. Import checks
 * that the file exists, loads it as a settings bundle and takes the first settings group id as the
 * file type id. A missing file, or a bundle with no groups, returns a result carrying one warning.
 * ReadSettings then fills each section of the result from that group, some directly and some
 * through backward-compatible reader classes that map old setting names. Embedded content is
 * converted last because it reads the parser rules filled earlier.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.GarletorSettingsImporter.BackwardCompatibleSettings;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.GarletorSettingsImporter
{
	public class GarletorSettingsImporter
	{
		private readonly IFileSystemService _fileSystemService;

		public GarletorSettingsImporter( IFileSystemService fileSystemService )
		{
			this._fileSystemService = fileSystemService;
		}

		public GeneratedSettings Import( string filePath )
		{
			if ( !_fileSystemService.FileExists( filePath ) )
			{
				// The message resource is a format string that takes the path as its argument.
				return Warning( string.Format( ImporterErrorMessages.FileNotFound, filePath ) );
			}
			ExistingSettingsData existingSettings;
			if ( !TryDeserializeSettingsBundle( filePath, out existingSettings ) )
			{
				return Warning( ImporterErrorMessages.SettingsBundleEmpty );
			}
			return ReadSettings( existingSettings );
		}

		private static GeneratedSettings Warning( string message )
		{
			return new GeneratedSettings { Warnings = new List<string>() { message } };
		}

		/// <summary>
		/// Returns false when the bundle has no settings groups; when there are several groups,
		/// only the first id returned is used.
		/// </summary>
		private static bool TryDeserializeSettingsBundle( string filePath, out ExistingSettingsData existingSettingsData )
		{
			existingSettingsData = new ExistingSettingsData();
			existingSettingsData.SettingsBundle = SettingsHelper.GetXmlSettingsBundle( filePath );
			var availableSettingsGroupIds = existingSettingsData.SettingsBundle.GetSettingsGroupIds();
			if ( !availableSettingsGroupIds.Any() )
			{
				return false;
			}
			existingSettingsData.FileTypeSupportId = availableSettingsGroupIds.First();
			return true;
		}

		private GeneratedSettings ReadSettings( ExistingSettingsData existingSettings )
		{
			var generatedSettings = new GeneratedSettings();

			generatedSettings.XmlParserRulesSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );

			generatedSettings.DetectionSettings = ImportDetectionSettings( existingSettings );

			generatedSettings.WhitespaceSettings = ImportWhitespaceSettings( existingSettings );

			generatedSettings.ValidationSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );

			generatedSettings.NamespaceMappings = ImportNamespaceSettings( existingSettings );

			generatedSettings.WriterSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );

			generatedSettings.QuickInsertsSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );

			generatedSettings.EntitySettings = ImportUseDefinedEntities( existingSettings );

			generatedSettings.PreviewSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );

			// this needs to be last because it relies the XmlParserRulesSettings which could be changed earlier in this method
			ImportEmbdeddedContentSettings( existingSettings, generatedSettings );

			return generatedSettings;
		}

		/// <summary>
		/// The backward-compatible subclass is populated and returned as its base type, so later
		/// code sees ordinary detection settings filled from old key names.
		/// </summary>
		private FileTypeDetectionSettings ImportDetectionSettings( ExistingSettingsData existingSettings )
		{
			var backwardCompatibleDetectionSettings =
				new BackwardCompatibleDetectionSettings();
			backwardCompatibleDetectionSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );
			return backwardCompatibleDetectionSettings;
		}

		private XmlNamespaceSettings ImportNamespaceSettings( ExistingSettingsData existingSettings )
		{
			var backwardCompatibleNamespaceSettings =
				new BackwardCompatibleNamespaceSettings();
			backwardCompatibleNamespaceSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );
			return backwardCompatibleNamespaceSettings;
		}

		/// <summary>
		/// If the legacy sub-content settings differ from the defaults, they replace
		/// EmbeddedContentSettings entirely. Otherwise the regex embedded content settings are read
		/// and two flags are derived from them: doc structure processing is on when any structure
		/// info is listed, and embedded processing follows the regex Enabled flag.
		/// </summary>
		private void ImportEmbdeddedContentSettings( ExistingSettingsData existingSettings, GeneratedSettings generatedSettings )
		{
			var embeddedContentSettings = ImportSubcontentProcessingSettings( existingSettings, generatedSettings );
			if ( embeddedContentSettings != null )
			{
				generatedSettings.EmbeddedContentSettings = embeddedContentSettings;
				return;
			}

			generatedSettings.EmbeddedContentRegexSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );

			generatedSettings.EmbeddedContentSettings.ProcessDocStructInfoEmbeddedContent
				= generatedSettings.EmbeddedContentRegexSettings.StructureInfos.Any();

			generatedSettings.EmbeddedContentSettings.ProcessEmbeddedContent
				= generatedSettings.EmbeddedContentRegexSettings.Enabled;
		}

		private EmbeddedContentProcessingSettings ImportSubcontentProcessingSettings( ExistingSettingsData existingSettings, GeneratedSettings generatedSettings )
		{
			var backwardCompatibleSubcontentProcessingSettings =
				new SubContentProcessingSettings();
			backwardCompatibleSubcontentProcessingSettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );

			// A freshly constructed instance holds the defaults, so equality means the bundle held
			// nothing beyond the defaults for the compared fields; null tells the caller to fall
			// back to the regex settings.
			if ( new SubContentProcessingSettings().Equals( backwardCompatibleSubcontentProcessingSettings ) )
			{
				return null;
			}

			// CDATA-only settings map to CDATA processing, with the old file type id as the CDATA
			// processor and the structure infos ignored.
			if ( backwardCompatibleSubcontentProcessingSettings.HandleCDataSectionsOnly )
			{
				return new EmbeddedContentProcessingSettings
				{
					ProcessEmbeddedContent = backwardCompatibleSubcontentProcessingSettings.ProcessSubContent,
					ProcessEmbeddedContentInsideCdata = true,
					CdataProcessorId = backwardCompatibleSubcontentProcessingSettings.SubContentProcessingFileTypeId
				};
			}

			return ConvertSettings( backwardCompatibleSubcontentProcessingSettings, generatedSettings );
		}

		/// <summary>
		/// Element-based conversion turns on processing inside elements and adds one processor rule
		/// for each non-inline translate rule whose context types appear in the structure info
		/// list. Example: StructureInfos holds "x", and translate rule //a has context type "x" and
		/// no within-text rule with the same selector marked yes. One rule is then added, with
		/// selector //a and the old file type id.
		/// </summary>
		private EmbeddedContentProcessingSettings ConvertSettings(
			SubContentProcessingSettings subContentProcessingSettings,
			GeneratedSettings generatedSettings )
		{
			var newEmbeddedContentSettings =
				new EmbeddedContentProcessingSettings
				{
					ProcessEmbeddedContent = subContentProcessingSettings.ProcessSubContent,
					ProcessEmbeddedContentInsideElements = true
				};

			// With no structure infos, no processor rules are added and only the element flag is
			// returned.
			if ( !subContentProcessingSettings.StructureInfos.Any() )
			{
				return newEmbeddedContentSettings;
			}

			foreach ( var structureRule in GetStructureRules( generatedSettings.XmlParserRulesSettings ) )
			{
				if ( ContextInfoIsListedForProcessing( subContentProcessingSettings, structureRule ) )
				{
					newEmbeddedContentSettings.EmbeddedProcessorRules.Add( new EmbeddedProcessorRule
					{
						EmbeddedProcessorId = subContentProcessingSettings.SubContentProcessingFileTypeId,
						ParserRuleXPathSelector = structureRule.XPathSelector
					} );
				}
			}

			return newEmbeddedContentSettings;
		}

		/// <summary>
		/// In old FF settings, if structureRule and ContextInfo have the same type, we process that element as structure.
		/// </summary>
		private static bool ContextInfoIsListedForProcessing( SubContentProcessingSettings subContentProcessingSettings, XmlParserRule structureRule )
		{
			// True when any of the rule's context properties has a type listed in StructureInfos,
			// matched through the list's Contains.
			return structureRule.XmlContextProperties.Items.Any( ctx =>
				subContentProcessingSettings.StructureInfos.Contains( ctx.ContextType ) );
		}

		/// <summary>
		/// Yields translate rules lazily, skipping any whose selector also appears in a within-text
		/// rule marked yes.
		/// </summary>
		private IEnumerable<XmlParserTranslateRule> GetStructureRules( XmlParserSettings parserRules )
		{
			foreach ( var translateRule in parserRules.TranslateRules )
			{
				if ( !IsInlineRule( parserRules, translateRule ) )
				{
					yield return translateRule;
				}
			}
		}

		private static bool IsInlineRule( XmlParserSettings parserRules, XmlParserTranslateRule translateRule )
		{
			// Compares selectors by exact string equality and the WithinText value against the
			// literal "yes".
			return parserRules.WithinTextRules
				.Any( r => r.XPathSelector == translateRule.XPathSelector && r.WithinText == "yes" );
		}

		/// <summary>
		/// Only the user-defined entity set from the legacy bundle is carried over, applied as an
		/// override on a new UniqueEntitySettings.
		/// </summary>
		private Common.Settings.UniqueEntitySettings ImportUseDefinedEntities( ExistingSettingsData existingSettings )
		{
			var importedEntitySettings = new Common.Settings.EntitySettings();
			importedEntitySettings.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );
			var userEntitySet = GetUserDefinedEntitySets( importedEntitySettings );
			var uniqueEntitySettings = new Common.Settings.UniqueEntitySettings();
			uniqueEntitySettings.ApplyOverrides( new List<Common.Settings.EntitySet>() { userEntitySet } );
			return uniqueEntitySettings;
		}

		private static Common.Settings.EntitySet GetUserDefinedEntitySets(
			Common.Settings.EntitySettings importedEntitySettings )
		{
			var userDefinedSets =
				importedEntitySettings.EntitySets[Common.Settings.EntitySetBuilder.WellKnownEntitySetNames.UserDefined.ToString()];
			foreach ( var mapping in userDefinedSets.Mappings )
			{
				// Each mapping's Read flag is set from its Active flag, changing the imported set
				// in place before it is returned.
				mapping.Read = mapping.Active;
			}
			return userDefinedSets;
		}

		private static XmlWhitespaceHandlingSettings ImportWhitespaceSettings( ExistingSettingsData existingSettings )
		{
			var backCompatibleWhitespaceSetting =
				new BackCompatibleWhitespaceSetting();
			backCompatibleWhitespaceSetting.PopulateFromSettingsBundle(
				existingSettings.SettingsBundle, existingSettings.FileTypeSupportId );
			return backCompatibleWhitespaceSetting;
		}
	}

	/// <summary>
	/// Pairs the loaded bundle with the settings group id chosen during deserialisation; every
	/// reader in the importer is given these two values.
	/// </summary>
	internal class ExistingSettingsData
	{
		public ISettingsBundle SettingsBundle { get; set; }
		public string FileTypeSupportId { get; set; }

		/// <summary>
		/// Looks the group up on each access rather than caching it.
		/// </summary>
		public ISettingsGroup SettingsGroup
		{
			get { return SettingsBundle.GetSettingsGroup( FileTypeSupportId ); }
		}
	}
}
