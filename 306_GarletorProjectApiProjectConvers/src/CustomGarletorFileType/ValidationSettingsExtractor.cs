/*
 * Builds XML verification settings from a parsed file type definition and saves them under the
 * file type's configuration id. GetXmlVerifierSettingsElement looks up the verifier element in one
 * of two places, and every getter repeats that lookup. Dependency files listed in the definition
 * are added first. Schema locations that exist on disk are then added as master dependency files,
 * and after that six boolean properties are copied when present. The order matters: when
 * ManuallySpecifySchema is absent, it is derived from how many dependency files the first two
 * steps collected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System;
using System.Xml.Serialization;
using System.IO;

using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    class ValidationSettingsExtractor : AbstractSettingsExtractor
    {
        public ValidationSettingsExtractor()
        {
        }

        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            XmlNamespaceManager xmlNamespaceManager = CreateXmlNamespaceManager(inputCustomGarletorFileType);
            // Starts from TemplateXmlVerificationSettings defaults; each later step overrides only
            // what the definition actually contains.
            VerificationSettings xmlVerifierSettings = new TemplateXmlVerificationSettings();

            // In order of importance (seems that the ultimate source is the .sdlftcontent file so that most of the items here are based on what the
            // Garletor.FileTypeSupport.Native.Xml.XmlVerifier2_5 uses to read its settings from the setttings bundle. 

            // 1. Get DependencyFiles
            //
            IList<DependencyFile> dependencyFiles = GetDependencyFiles(inputCustomGarletorFileType, xmlNamespaceManager);
            // Null means no verifier element was found; an empty list adds nothing.
            if (dependencyFiles != null)
            {
                foreach (var df in dependencyFiles)
                {
                    xmlVerifierSettings.DependencyFiles.Add(df);
                }
            }

            // 2. Schema locations are sometimes left over as schemaLocations in the filetype itself
            //
            IList<string> schemaLocations = GetSchemaLocations(inputCustomGarletorFileType, xmlNamespaceManager);
            // Null again means no verifier element; otherwise each entry is a raw path string
            // tested against the file system below.
            if (schemaLocations != null)
            {
                // File.Exists resolves relative locations against the process's current directory
                // and returns false rather than throwing for invalid paths.
                foreach (var schemaLocation in schemaLocations)
                {
                    // If file exists, then add it to the list. It might not exist if the schemaLocation refers to other resolvers (e.g. URLResolver etc)
                    if (File.Exists(schemaLocation))
                    {
                        // Locations that pass the check are stored as master dependency files
                        // whose File holds the result of FileSerializer.SerializeFile for that
                        // path, unlike step 1, which copies the File text as given.
                        DependencyFile dependencyFile = new DependencyFile();
                        dependencyFile.IsMasterFile = true;
                        dependencyFile.Filename = schemaLocation;
                        dependencyFile.File = Garletor.FileTypeSupport.Framework.Core.Settings.FileSerializer.SerializeFile(schemaLocation);
                        xmlVerifierSettings.DependencyFiles.Add(dependencyFile);
                    }
                }
            }

            // Read some boolean values from the file ...

            var validateDuringFileDetection = GetValidateDuringFileDetection(inputCustomGarletorFileType, xmlNamespaceManager);
            // Each boolean below is copied only when the property is present and parses; otherwise
            // the template default stays.
            if (validateDuringFileDetection.HasValue)
            {
                xmlVerifierSettings.ValidateDuringFileDetection = validateDuringFileDetection.Value;
            }

            var treatAllWarningsAsParserrors = GetTreatAllWarningsAsParseErrors(inputCustomGarletorFileType, xmlNamespaceManager);
            if (treatAllWarningsAsParserrors.HasValue)
            {
                xmlVerifierSettings.TreatAllWarningsAsParseErrors = treatAllWarningsAsParserrors.Value;
            }

            var reportWarningIfNoDtdOrSchemaFound = GetReportWarningIfNoDTDOrSchemaFound(inputCustomGarletorFileType, xmlNamespaceManager);
            if (reportWarningIfNoDtdOrSchemaFound.HasValue)
            {
                xmlVerifierSettings.ReportWarningIfNoDTDOrSchemaFound = reportWarningIfNoDtdOrSchemaFound.Value;
            }

            var manuallySpecifySchema = GetManuallySpecifySchema(inputCustomGarletorFileType, xmlNamespaceManager);
            if (manuallySpecifySchema.HasValue)
            {
                xmlVerifierSettings.ManuallySpecifySchema = manuallySpecifySchema.Value;
            }
            else
            {
                // Update the manuallySpecifySchema value based on whether we have specified any schemas which likely have been set
                // manually by the user
                xmlVerifierSettings.ManuallySpecifySchema = xmlVerifierSettings.DependencyFiles.Count > 0;
            }

            var validateDuringTranslation = GetValidateDuringTranslation(inputCustomGarletorFileType, xmlNamespaceManager);
            if (validateDuringTranslation.HasValue)
            {
                xmlVerifierSettings.ValidateDuringTranslation = validateDuringTranslation.Value;
            }

            var applySchemaOverride = GetApplySchemaOverride(inputCustomGarletorFileType, xmlNamespaceManager);
            if (applySchemaOverride.HasValue)
            {
                xmlVerifierSettings.ApplySchemaOverride = applySchemaOverride.Value;
            }           

            string configurationId = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            // Only save settings if we have a configuration id
            if (configurationId != null)
            {
                // Only null is excluded here, so an empty id string is still used as the key.
                xmlVerifierSettings.SaveToSettingsBundle(outputSettingsBundle, configurationId); 
            }
        }

        /// <summary>
        /// Returns null when no verifier element exists; otherwise a list with one DependencyFile
        /// per s:object under the constructor argument's list, possibly empty.
        /// </summary>
        private IList<DependencyFile> GetDependencyFiles( XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager )
        {
            XElement xmlVerifierSettingsElement = GetXmlVerifierSettingsElement( customGarletorFileType, xmlNamespaceManager );
            if ( xmlVerifierSettingsElement != null )
            {
                // Find all dependency file objects in the constructor argument list
                IEnumerable<XElement> dependencyFileElements = xmlVerifierSettingsElement.XPathSelectElements(
                    "s:constructor-arg/s:list/s:object",
                    xmlNamespaceManager );
                if ( dependencyFileElements != null )
                {
                    IList<DependencyFile> dependencyFiles = new List<DependencyFile>();

                    foreach ( XElement embeddedFileElement in dependencyFileElements )
                    {
                        dependencyFiles.Add( GetDependencyFile( embeddedFileElement, xmlNamespaceManager ) );
                    }
                    return dependencyFiles;
                }
            }

            return null;
        }

        /// <summary>
        /// The standalone XmlVerifierSettings object takes precedence; the NativeVerifiers lookup
        /// is tried only when it is absent, and null results when neither is found.
        /// </summary>
        private XElement GetXmlVerifierSettingsElement( XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager )
        {
            // These are sometimes stored in a separate "XmlVerifierSettings" element
            XElement xmlVerifierSettingsElement = customGarletorFileType.XPathSelectElement(
                            "s:objects/s:object[@id='XmlVerifierSettings']",
                            xmlNamespaceManager );
            if ( xmlVerifierSettingsElement == null )
            {
                // Or it might be part of a NativeVerifiers collection
                xmlVerifierSettingsElement = customGarletorFileType.XPathSelectElement(
                     "s:objects/s:object[@id='VerifierCollection']/s:property[@name='NativeVerifiers']/s:list/s:object[@name='XMLValidator']",
                     xmlNamespaceManager );
            }
            return xmlVerifierSettingsElement;
        }

        /// <summary>
        /// Each property is copied only if present, so missing ones keep DependencyFile defaults.
        /// File is taken as the stored text rather than read from disk, and IsMasterFile must parse
        /// as a boolean to be applied.
        /// </summary>
        DependencyFile GetDependencyFile(XElement dependencyFileElement, XmlNamespaceManager xmlNamespaceManager)
        {
            DependencyFile dependencyFile = new DependencyFile();

            var filename = dependencyFileElement.XPathSelectElement(
                            "s:property[@name='Filename']/s:value",
                            xmlNamespaceManager);
            if (filename != null)
            {
                dependencyFile.Filename = filename.Value;
            }

            var file = dependencyFileElement.XPathSelectElement(
                            "s:property[@name='File']/s:value",
                            xmlNamespaceManager);
            if (file != null)
            {
                dependencyFile.File = file.Value;
            }

            var relativePath = dependencyFileElement.XPathSelectElement(
                            "s:property[@name='RelativePath']/s:value",
                            xmlNamespaceManager);
            if (relativePath != null)
            {
                dependencyFile.RelativePath = relativePath.Value;
            }

            var isMasterFileValue = dependencyFileElement.XPathSelectElement(
                            "s:property[@name='IsMasterFile']/s:value",
                            xmlNamespaceManager);
            bool isMasterFile;
            if (isMasterFileValue != null && Boolean.TryParse(isMasterFileValue.Value, out isMasterFile))
            {
                dependencyFile.IsMasterFile = isMasterFile;
            }

            return dependencyFile;
        }

        /// <summary>
        /// Returns the text of each value under the SchemaLocation list, in document order and
        /// untrimmed, or null when no verifier element exists.
        /// </summary>
        private IList<string> GetSchemaLocations(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            XElement xmlVerifierSettingsElement = GetXmlVerifierSettingsElement(customGarletorFileType, xmlNamespaceManager);
            if (xmlVerifierSettingsElement != null)
            {
                // Find all schema location values
                IEnumerable<XElement> schemaLocationElements = xmlVerifierSettingsElement.XPathSelectElements(
                    "s:property[@name='SchemaLocation']/s:list/s:value",
                    xmlNamespaceManager);
                if (schemaLocationElements != null)
                {
                    IList<string> schemaLocationList = new List<string>();

                    foreach (XElement schemaLocationElement in schemaLocationElements)
                    {
                        schemaLocationList.Add(schemaLocationElement.Value);
                    }
                    return schemaLocationList;
                }
            }

            return null;
        }

        /// <summary>
        /// These six getters differ only in the property name they pass; each call locates the
        /// verifier element again from the document.
        /// </summary>
        private bool? GetValidateDuringFileDetection(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetXmlVerifierSettingsBooleanProperty(customGarletorFileType, xmlNamespaceManager, "ValidateDuringFileDetection");
        }

        private bool? GetTreatAllWarningsAsParseErrors(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetXmlVerifierSettingsBooleanProperty(customGarletorFileType, xmlNamespaceManager, "TreatAllWarningsAsParseErrors");
        }

        private bool? GetReportWarningIfNoDTDOrSchemaFound(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetXmlVerifierSettingsBooleanProperty(customGarletorFileType, xmlNamespaceManager, "ReportWarningIfNoDTDOrSchemaFound");
        }


        private bool? GetManuallySpecifySchema(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetXmlVerifierSettingsBooleanProperty(customGarletorFileType, xmlNamespaceManager, "ManuallySpecifySchema");
        }

        private bool? GetValidateDuringTranslation(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetXmlVerifierSettingsBooleanProperty(customGarletorFileType, xmlNamespaceManager, "ValidateDuringTranslation");
        }


        private bool? GetApplySchemaOverride(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager)
        {
            return GetXmlVerifierSettingsBooleanProperty(customGarletorFileType, xmlNamespaceManager, "ApplySchemaOverride");
        }

        /// <summary>
        /// The property name is concatenated into the XPath unescaped. Null means there is no
        /// verifier element, no such property, or text that Boolean.TryParse rejects.
        /// </summary>
        private bool? GetXmlVerifierSettingsBooleanProperty(XDocument customGarletorFileType, XmlNamespaceManager xmlNamespaceManager, string propertyName)
        {
            XElement xmlVerifierSettingsElement = GetXmlVerifierSettingsElement(customGarletorFileType, xmlNamespaceManager);
            if (xmlVerifierSettingsElement != null)
            {
                var value = xmlVerifierSettingsElement.XPathSelectElement(
                        "s:property[@name='" + propertyName + "']/s:value",
                        xmlNamespaceManager);
                bool valueBool;
                if (value != null && Boolean.TryParse(value.Value, out valueBool))
                {
                    return valueBool;
                }
            }
            return null;
        }
    }
}
