using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType;

namespace Garletor.ProjectApi.ProjectConversion
{
	/// <summary>
	/// Some filetype settings can be imported into Studio 2011 for testing purpose.
	/// This API contains a collection of methods for doing this.
	/// </summary>
	public static class CustomGarletorFileTypeConverter
	{

		#region ~

		/// <summary>
		/// This method checks if a sdlfiletype file contains a custom sdlfiletype.
		/// </summary>
		/// <param name="garletorFileTypeFilePath">
		/// The path to the sdlfiletype file containing the sdlfiletype.
		/// </param>
		/// <returns>
		/// true, if the sdlfiletype file contains a proper custom sdlfiletype, otherwise false.
		/// </returns>
		/// <exception cref="FileNotFoundException">
		/// If a file with the give path does not exist.
		/// </exception>
		/// <exception cref="XmlException">
		/// If the file with the given path is not a valid xml file.
		/// </exception>
		public static bool IsCustomGarletorFileType(string garletorFileTypeFilePath)
		{
			return IsCustomGarletorFileType(XDocument.Load(garletorFileTypeFilePath));
		}

		/// <summary>
		/// This method checks if the passed sdlfiletype document contains a custom sdlfiletype.
		/// </summary>
		/// <param name="garletorFileTypeDocument">
		/// The sdlfiletype document containing the sdlfiletype.
		/// </param>
		/// <returns>
		/// true, if the sdlfiletype document contains a proper custom sdlfiletype, otherwise false.
		/// </returns>
		public static bool IsCustomGarletorFileType(XDocument garletorFileTypeDocument)
		{
			// A document counts as custom only if its definition id is not one of the standard ids
			// and its sniffer type is one of the three recognised ones; a null id passes the first
			// test.
			return !IsStandardFileTypeDefinition(GetFileTypeDefinitionId(garletorFileTypeDocument)) &&
					GetCustomGarletorFileTypeDefinition(garletorFileTypeDocument) != CustomGarletorFileTypeDefinition.Unknown;
		}

		/// <summary>
		/// A null id is treated as non-standard, so a document without an id can still qualify as
		/// custom.
		/// </summary>
		private static bool IsStandardFileTypeDefinition(string fileTypeDefinitionId)
		{
			return fileTypeDefinitionId != null &&
					StandardFileTypeDefinitionIds.Contains(fileTypeDefinitionId);
		}

		/// <summary>
		/// Maps the sniffer type name onto the kind of custom definition; the match is exact and
		/// case-sensitive, so any other sniffer, or none, yields Unknown.
		/// </summary>
		private static CustomGarletorFileTypeDefinition GetCustomGarletorFileTypeDefinition(XDocument garletorFileTypeDocument)
		{
			string fileSnifferType = CustomGarletorFileTypeConverterUtilities.GetFileSnifferType(garletorFileTypeDocument);
			switch (fileSnifferType)
			{
				case "Garletor.FileTypeSupport.Native.GenericDelimited.GenericDelimitedSniffer":
				{
					return CustomGarletorFileTypeDefinition.Delimited;
				}
				case "Garletor.FileTypeSupport.Native.RegEx.RegExSniffer":
				{
					return CustomGarletorFileTypeDefinition.RegEx;
				}
				case "Garletor.FileTypeSupport.Native.Xml.XmlFileSniffer":
				{
					return CustomGarletorFileTypeDefinition.Xml;
				}
			}
			return CustomGarletorFileTypeDefinition.Unknown;
		}

		/// <summary>
		/// This method checks if the custom sdlfiletype contained in the specified
		/// sdlfiletype file is convertible to a garletor studio configured filetype.
		/// </summary>
		/// <param name="customGarletorFileTypeFilePath">
		/// The path to the sdlfiletype file containing the custom sdlfiletype to check for convertibility.
		/// </param>
		/// <returns>
		/// true, if the custom sdlfiletype is convertible to a garletor studio configured filetype, otherwise false.
		/// </returns>
		/// <exception cref="FileNotFoundException">
		/// If a file with the give path does not exist.
		/// </exception>
		/// <exception cref="XmlException">
		/// If the file with the given path is not a valid xml file.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// If the specified sdlfiletype file does not contain a custom sdlfiletype.
		/// </exception>
		public static bool IsCustomGarletorFileTypeConvertible(string customGarletorFileTypeFilePath)
		{
			return IsCustomGarletorFileTypeConvertible(XDocument.Load(customGarletorFileTypeFilePath));
		}

		/// <summary>
		/// This method checks if the specified custom sdlfiletype is convertible to
		/// a garletor studio configured filetype.
		/// </summary>
		/// <param name="customGarletorFileTypeDocument">
		/// The document containing the custom sdlfiletype to check for convertibility.
		/// </param>
		/// <returns>
		/// true, if the custom sdlfiletype is convertible to a garletor studio configured filetype, otherwise false.
		/// </returns>
		/// <exception cref="ArgumentException">
		/// If the specified document does not contain a custom sdlfiletype.
		/// </exception>
		public static bool IsCustomGarletorFileTypeConvertible(XDocument customGarletorFileTypeDocument)
		{
			// Throws rather than returning false, so callers must check IsCustomGarletorFileType
			// first when the input may be a standard file type.
			if (!IsCustomGarletorFileType(customGarletorFileTypeDocument))
			{
				throw new ArgumentException(
					"customGarletorFileTypeDocument is not a custom sdlfiletype", "customGarletorFileTypeDocument");
			}

			CustomGarletorFileTypeDefinition customGarletorFileTypeDefinition =
				GetCustomGarletorFileTypeDefinition(customGarletorFileTypeDocument);

			switch (customGarletorFileTypeDefinition)
			{
				// Delimited and RegEx definitions written before 2009 SP3 are reported as not
				// convertible, while Xml definitions are convertible whatever their age.
				case CustomGarletorFileTypeDefinition.Delimited:
				case CustomGarletorFileTypeDefinition.RegEx:
				{
					return !IsCustomGarletorFileTypeBefore2009SP3(customGarletorFileTypeDocument);
				}
				case CustomGarletorFileTypeDefinition.Xml:
				{
					return true;
				}
				default:
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Checks if the specified custom sdlfiletype file contains a custom sdlfiletype
		/// for Studio 2009 SP3, or earlier versions, opposed to for Professional 2011.
		/// </summary>
		/// <param name="customGarletorFileTypeFilePath">
		/// The path to the sdlfiletype file containing the custom sdlfiletype to check. 
		/// </param>
		/// <returns>
		/// true if the specified custom sdlfiletype is a Studio 2009 SP3, or earlier custom sdlfiletype,
		/// otherwise false.
		/// </returns>
		/// <exception cref="FileNotFoundException">
		/// If a file with the give path does not exist.
		/// </exception>
		/// <exception cref="XmlException">
		/// If the file with the given path is not a valid xml file.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// If the specified sdlfiletype file does not contain a custom sdlfiletype.
		/// </exception>
		public static bool IsCustomGarletorFileTypeBefore2009SP3(string customGarletorFileTypeFilePath)
		{
			return IsCustomGarletorFileTypeBefore2009SP3(XDocument.Load(customGarletorFileTypeFilePath));
		}

		/// <summary>
		/// Checks if the specified custom sdlfiletype is a Studio 2009 SP3,
		/// or earlier custom sdlfiletype, opposed to for Professional 2011.
		/// </summary>
		/// <param name="customGarletorFileTypeDocument">
		/// The document containing the custom sdlfiletype to check.
		/// </param>
		/// <returns>
		/// true if the specified custom sdlfiletype is a Studio 2009 SP3, or earlier custom sdlfiletype,
		/// otherwise false.
		/// </returns>
		/// <exception cref="ArgumentException">
		/// If the specified document does not contain a custom sdlfiletype.
		/// </exception>
		public static bool IsCustomGarletorFileTypeBefore2009SP3(XDocument customGarletorFileTypeDocument)
		{
			if (!IsCustomGarletorFileType(customGarletorFileTypeDocument))
			{
				throw new ArgumentException(
					"customGarletorFileTypeDocument is not a custom sdlfiletype", "customGarletorFileTypeDocument");
			}

			// The transformer works on serialized text and takes it by reference; only its boolean
			// result is used here.
			var garletorFileTypeDefinition = customGarletorFileTypeDocument.ToString();
			var fileTypeDefinitionTransformer = new SpringFileTypeDefinitionTransformer();
			return fileTypeDefinitionTransformer.IsPreSp3(ref garletorFileTypeDefinition);
		}

		/// <summary>
		/// This method converts the custom sdlfiletype contained in the specified sdlfiletype file
		/// into a Garletor Studio configured filetype belonging to one of the standard filetype plugins.
		/// Custom filetypes cannot be converted to one of the specialized plugins, because those
		/// plugins include custom behaviour along side the filetype. Specialized plugins are:
		/// CSV, DocBook, Excel, FrameMaker, InDesign, ICML, InX, OpenOffice, PowerPoint and Word.
		/// </summary>
		/// <param name="customGarletorFileTypeFilePath">
		/// The path to the sdlfiletype file containing the custom sdlfiletype.
		/// </param>
		/// <param name="settingsBundle">
		/// The settings bundle associated with the custom sdlfiletype.
		/// </param>
		/// <returns>
		/// The Garletor Studio configured filetype, which the custom sdlfiletype was converted into.
		/// </returns>
		/// <exception cref="FileNotFoundException">
		/// If a file with the give path does not exist.
		/// </exception>
		/// <exception cref="XmlException">
		/// If the file with the given path is not a valid xml file.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// If the specified sdlfiletype file does not contain a custom sdlfiletype.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// If any of the specified arguments are null.
		/// </exception>
		public static FileTypeManagerConfigurationItem ConvertCustomGarletorFileType(
			string customGarletorFileTypeFilePath,
			ISettingsBundle settingsBundle)
		{
			if (customGarletorFileTypeFilePath == null)
			{
				throw new ArgumentNullException("customGarletorFileTypeFilePath");
			}
			if (settingsBundle == null)
			{
				throw new ArgumentNullException("settingsBundle");
			}
			return ConvertCustomGarletorFileType(XDocument.Load(customGarletorFileTypeFilePath), settingsBundle);
		}

		/// <summary>
		/// This method converts the custom sdlfiletype contained in the specified document
		/// into a Garletor Studio configured filetype belonging to one of the standard filetype plugins.
		/// Custom filetypes cannot be converted to one of the specialized plugins, because those
		/// plugins include custom behaviour along side the filetype. Specialized plugins are:
		/// CSV, DocBook, Excel, FrameMaker, InDesign, ICML, InX, OpenOffice, PowerPoint and Word.
		/// </summary>
		/// <param name="customGarletorFileTypeDocument">
		/// The document containing the custom sdlfiletype.
		/// </param>
		/// <param name="settingsBundle">
		/// The settings bundle associated with the custom sdlfiletype.
		/// </param>
		/// <returns>
		/// The Garletor Studio configured filetype, which the custom sdlfiletype was converted into.
		/// </returns>
		/// <exception cref="ArgumentException">
		/// If the specified document does not contain a custom sdlfiletype.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// If any of the specified arguments are null.
		/// </exception>
		public static FileTypeManagerConfigurationItem ConvertCustomGarletorFileType(
			XDocument customGarletorFileTypeDocument,
			ISettingsBundle settingsBundle)
		{
			if (customGarletorFileTypeDocument == null)
			{
				throw new ArgumentNullException("customGarletorFileTypeDocument");
			}
			if (settingsBundle == null)
			{
				throw new ArgumentNullException("settingsBundle");
			}
			if (!IsCustomGarletorFileType(customGarletorFileTypeDocument))
			{
				throw new ArgumentException(
					"customGarletorFileTypeDocument is not a custom sdlfiletype", "customGarletorFileTypeDocument");
			}
			// The convertibility check repeats the custom check and then rejects pre-SP3 Delimited
			// and RegEx definitions, so the pre-SP3 branch below only ever handles Xml documents.
			if (!IsCustomGarletorFileTypeConvertible(customGarletorFileTypeDocument))
			{
				throw new ArgumentException(
					"customGarletorFileTypeDocument is not a convertible custom sdlfiletype.", "customGarletorFileTypeDocument");
			}

			// The document is serialized once and the string is shared by the age check and the
			// conversion.
			var garletorFileTypeDefinition = customGarletorFileTypeDocument.ToString();
			bool isPreSp3 =
				CustomGarletorFileTypeConverter2009SP3.IsCustomGarletorFileTypeBefore2009SP3(garletorFileTypeDefinition);

			// A pre-SP3 definition is first rewritten into the newer format and parsed again, so
			// every getter below reads the newer layout.
			if (isPreSp3)
			{
				string convertedDocument =
					CustomGarletorFileTypeConverter2009SP3.ConvertCustomGarletorFileType(
						garletorFileTypeDefinition, settingsBundle);
				customGarletorFileTypeDocument = XDocument.Parse(convertedDocument);
			}

			// Hidden is always false for converted entries, and Enabled defaults to true when the
			// document does not say otherwise.
			return
				new FileTypeManagerConfigurationItem
				{
					FileTypeDefinitionId = GetBaseFileTypeDefinitionId(customGarletorFileTypeDocument),
					Enabled = GetFileTypeEnabledState(customGarletorFileTypeDocument),
					Hidden = false,
					Profile = GetProfile(customGarletorFileTypeDocument)
				};
		}

		/// <summary>
		/// Returns the id of the standard plugin the custom definition is based on; each of these
		/// ids is also in the standard list, and it is null only for Unknown, which earlier checks
		/// already rule out.
		/// </summary>
		private static string GetBaseFileTypeDefinitionId(XDocument garletorFileTypeDocument)
		{
			CustomGarletorFileTypeDefinition customGarletorFileTypeDefinition =
				GetCustomGarletorFileTypeDefinition(garletorFileTypeDocument);

			switch (customGarletorFileTypeDefinition)
			{
				case CustomGarletorFileTypeDefinition.Delimited:
				{
					return "Delimited Text v 1.0.0.0";
				}
				case CustomGarletorFileTypeDefinition.RegEx:
				{
					return "RegEx v 1.0.0.0";
				}
				case CustomGarletorFileTypeDefinition.Xml:
				{
					return "XML v 1.2.0.0";
				}
				default:
				{
					return null;
				}
			}
		}

		/// <summary>
		/// The profile keeps the custom definition id itself, while the item above carries the base
		/// plugin id.
		/// </summary>
		private static FileTypeProfile GetProfile(XDocument garletorFileTypeDocument)
		{
			return
				new FileTypeProfile
				{
					Description = GetDescription(garletorFileTypeDocument),
					Expression = GetExpression(garletorFileTypeDocument),
					FileDialogWildcardExpression = GetFileDialogWildcardExpression(garletorFileTypeDocument),
					FileTypeDefinitionId = CustomGarletorFileTypeConverterUtilities.GetFileTypeDefinitionId(garletorFileTypeDocument),
					FileTypeDocumentName = GetFileTypeDocumentName(garletorFileTypeDocument),
					FileTypeDocumentsName = GetFileTypeDocumentsName(garletorFileTypeDocument),
					FileTypeName = GetFileTypeName(garletorFileTypeDocument),
					IconContent = GetIconContent(garletorFileTypeDocument),
				};
		}

		private static string GetDescription(XDocument garletorFileTypeDocument)
		{
			return CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationLocalizableString(
				garletorFileTypeDocument, "Description");
		}

		/// <summary>
		/// A present expression is compiled with default options, so an invalid pattern throws
		/// ArgumentException at this point.
		/// </summary>
		private static Regex GetExpression(XDocument garletorFileTypeDocument)
		{
			string expression =
				CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationString(garletorFileTypeDocument, "Expression");

			if (expression != null)
			{
				return new Regex(expression);
			}
			return null;
		}

		private static string GetFileDialogWildcardExpression(XDocument garletorFileTypeDocument)
		{
			return CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationString(
				garletorFileTypeDocument, "FileDialogWildcardExpression");
		}

		/// <summary>
		/// Gets the file type definition id of the specified sdlfiletype file.
		/// </summary>
		/// <param name="garletorFileTypeFilePath">
		/// The path to the sdlfiletype file to get the filetype definition id of.
		/// </param>
		/// <returns>
		/// The file type definition id the custom sdlfiletype contained in the given
		/// sdlfiletype file, or null if a file type definition id cannot be obtained.
		/// </returns>
		/// <exception cref="FileNotFoundException">
		/// If a file with the give path does not exist.
		/// </exception>
		/// <exception cref="XmlException">
		/// If the file with the given path is not a valid xml file.
		/// </exception>
		public static string GetFileTypeDefinitionId(string garletorFileTypeFilePath)
		{
			return GetFileTypeDefinitionId(XDocument.Load(garletorFileTypeFilePath));
		}

		/// <summary>
		/// Gets the file type definition id of the specified sdlfiletype document.
		/// </summary>
		/// <param name="garletorFileTypeDocument">
		/// The sdlfiletype document to get the filetype definition id of.
		/// </param>
		/// <returns>
		/// The file type definition id the custom sdlfiletype contained in the given
		/// sdlfiletype document, or null if it cannot be obtained.
		/// </returns>
		public static string GetFileTypeDefinitionId(XDocument garletorFileTypeDocument)
		{
			return CustomGarletorFileTypeConverterUtilities.GetFileTypeDefinitionId(garletorFileTypeDocument);
		}

		/// <summary>
		/// Gets the boolean indicating wether the file type is enabled.
		/// </summary>
		/// <param name="garletorFileTypeFilePath">
		/// The path to the sdlfiletype file to get the file type enabled state of.
		/// </param>
		/// <returns>
		/// The boolean indicating wether the file type is enabled.
		/// </returns>
		/// <exception cref="FileNotFoundException">
		/// If a file with the give path does not exist.
		/// </exception>
		/// <exception cref="XmlException">
		/// If the file with the given path is not a valid xml file.
		/// </exception>
		public static bool GetFileTypeEnabledState(string garletorFileTypeFilePath)
		{
			return GetFileTypeEnabledState(XDocument.Load(garletorFileTypeFilePath));
		}

		/// <summary>
		/// Gets the boolean indicating wether the file type is enabled.
		/// </summary>
		/// <param name="garletorFileTypeDocument">
		/// The sdlfiletype document to get the file type enabled state of.
		/// </param>
		/// <returns>
		/// The boolean indicating wether the file type is enabled.
		/// </returns>
		public static bool GetFileTypeEnabledState(XDocument garletorFileTypeDocument)
		{
			// Starts as true so that a missing Enabled property means enabled.
			bool result = true;
			var enabledValueElement =
				CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationPropertyElement(
					garletorFileTypeDocument, "Enabled");

			if (enabledValueElement != null)
			{
				string fileTypeEnabledValue = enabledValueElement.Value;
				// The return value of TryParse is ignored: an unparsable value sets result to
				// false, so only a missing element keeps the default of true.
				bool.TryParse(fileTypeEnabledValue, out result);
			}
			return result;
		}

		private static string GetFileTypeDocumentName(XDocument garletorFileTypeDocument)
		{
			return CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationLocalizableString(
				garletorFileTypeDocument, "FileTypeDocumentName");
		}

		private static string GetFileTypeDocumentsName(XDocument garletorFileTypeDocument)
		{
			return CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationLocalizableString(
				garletorFileTypeDocument, "FileTypeDocumentsName");
		}

		private static string GetFileTypeName(XDocument garletorFileTypeDocument)
		{
			return CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationLocalizableString(
				garletorFileTypeDocument, "FileTypeName");
		}

		/// <summary>
		/// The icon content is taken only from an IconDescriptor object with exactly two
		/// constructor arguments, and it is the second argument; any other shape gives null.
		/// </summary>
		private static string GetIconContent(XDocument garletorFileTypeDocument)
		{
			var iconElement =
				CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationPropertyElement(garletorFileTypeDocument, "Icon");
			if (iconElement != null)
			{
				XElement objElement =
					iconElement.Element(CustomGarletorFileTypeConverterUtilities.SpringNamespace + "object");
				if (objElement != null &&
					CustomGarletorFileTypeConverterUtilities.IsObject(
						objElement, "Garletor.FileTypeSupport.Framework.IntegrationApi.IconDescriptor, Garletor.FileTypeSupport.Framework.Core"))
				{
					IEnumerable<string> constructorArguments =
							CustomGarletorFileTypeConverterUtilities.GetConstructorArguments(objElement);
					if (constructorArguments.Count() == 2)
					{
						return constructorArguments.Skip(1).FirstOrDefault();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A missing list gives an empty array rather than null.
		/// </summary>
		private static string[] GetSilverlightSettingsPageIds(XDocument garletorFileTypeDocument)
		{
			IEnumerable<string> settingsPages =
				CustomGarletorFileTypeConverterUtilities.GetFileTypeInformationList(
					garletorFileTypeDocument, "SilverlightSettingsPageIds");
			if (settingsPages == null)
			{
				return new string[0];
			}
			return settingsPages.ToArray();
		}

		/// <summary>
		/// Returns the fixed settings page ids of the base plugin for each kind, and an empty array
		/// for Unknown.
		/// </summary>
		private static string[] GetWinFormSettingsPageIds(XDocument garletorFileTypeDocument)
		{
			CustomGarletorFileTypeDefinition customGarletorFileTypeDefinition =
				GetCustomGarletorFileTypeDefinition(garletorFileTypeDocument);

			switch (customGarletorFileTypeDefinition)
			{
				case CustomGarletorFileTypeDefinition.Delimited:
				{
					return
						new[]
						{
							"CommaDelimited_GeneralSettings",
							"QuickInserts_Settings",
							"GenericVerifier_Settings"
						};
				}
				case CustomGarletorFileTypeDefinition.RegEx:
				{
					return
						new[]
						{
							"Regex_DocumentStructure",
							"Regex_InlineTags",
							"Regex_CommonSettings",
							"QuickInserts_Settings",
							"GenericVerifier_Settings"
						};
				}
				case CustomGarletorFileTypeDefinition.Xml:
				{
					return
						new[]
						{
							"Xml_FileSnifferSettings",
							"Xml_ParserRulesSettings",
							"Xml_WriterSettings",
							"Xml_EntitySettings",
							"Xml_ParserNamespaceSettings",
							"Xml_WhitespaceSettings",
							"Xml_PreviewSettings",
							"XmlTemplate_VerifierSettings",
							"EmbedddedContentProcessor_Settings",
							"GenericVerifier_Settings",
							"Xml_QuickTagsSettings"
						};
				}
				default:
				{
					return new string[0];
				}
			}
		}

		#endregion

		#region ~

		/// <summary>
		/// Ids of the built-in file types; a document with any of these ids is never treated as
		/// custom. The match is exact, so the casing and spacing must match the stored ids.
		/// </summary>
		private static readonly IList<string> StandardFileTypeDefinitionIds =
			new List<string>
			{
				"Bilingual Workbench 1.0.0.0",
				"CSV v 1.0.0.0",
				"Delimited Text v 1.0.0.0",
				"DocBook 4.5 v 1.0.0.0",
				"DocBook 4.5 v 1.1.0.0",
				"DocBook 4.5 v 1.2.0.0",
				"Excel 2000-2003 v 1.0.0.0",
				"Excel 2003 v 2.0.0.0",
				"Excel 2007 v 1.0.0.0",
				"Excel 2007 v 2.0.0.0",
				"FrameMaker 8.0 v 1.0.0.0",
				"FrameMaker 8.0 v 2.0.0.0",
				"HTML v 1.0.0.0",
				"ICML Filter 1.0.0.0",
				"IDML v 1.0.0.0",
				"InDesign CS2 v 1.0.0.0",
				"InDesign CS2 v 1.1.0.0",
				"Inx 1.0.0.0",
				"ITD v 1.0.0.0",
				"Java Resource v 1.0.0.0",
				"Java Resources v 2.0.0.0",
				"Odp 1.0.0.0",
				"Ods 1.0.0.0",
				"Odt 1.0.0.0",
				"OpenOffice v 1.0.0.0",
				"PDF v 1.0.0.0",
				"PDF v 2.0.0.0",
				"Plain Text v 1.0.0.0",
				"PowerPoint 2007 v 1.0.0.0",
				"PowerPoint 2007 v 2.0.0.0",
				"PowerPoint XP-2003 v 1.0.0.0",
				"QuarkXPress v 1.0.0.0",
				"RegEx v 1.0.0.0",
				"RTF v 1.0.0.0",
				"GARLETOR XLIFF 1.0 v 1.0.0.0",
				"Tab Delimited v 1.0.0.0",
				"TTX 2.0 v 1.0.0.0",
				"Word 2000-2003 v 1.0.0.0",
				"Word 2007 v 1.0.0.0",
				"Word 2007 v 2.0.0.0",
				"WsXliff 1.0.0.0",
				"XHTML 1.1 v 1.1.0.0",
				"XHTML 1.1 v 1.2.0.0",
				"XLIFF 1.1-1.2 v 1.0.0.0",
				"XML v 1.0.0.0",
				"XML v 1.1.0.0",
				"XML v 1.2.0.0",
				"XML: Any v 1.0.0.0",
				"XML: Any v 1.1.0.0",
				"XML: Any v 1.2.0.0",
				"XML: DITA 1.1 v 1.0.0.0",
				"XML: DITA 1.1 v 1.1.0.0",
				"XML: DITA 1.1 v 1.2.0.0",
				"XML: ITS 1.0 v 1.0.0.0",
				"XML: ITS 1.0 v 1.1.0.0",
				"XML: ITS 1.0 v 1.2.0.0",
				"XML: RESX v 1.0.0.0",
				"XML: RESX v 1.1.0.0",
				"XML: RESX v 1.2.0.0",
			};

		/// <summary>
		/// Unknown is the first member and therefore the default value.
		/// </summary>
		private enum CustomGarletorFileTypeDefinition
		{
			Unknown,
			Delimited,
			RegEx,
			Xml
		}

		#endregion
	}
}
