using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// The attribute is how the framework finds this creator; without it the file type is never
    /// offered.
    /// </summary>
    [FileTypeCreator]
    public class NewEmbeddedContentXmlFileTypeCreator : FileTypeCreator
    {
        /// <summary>
        /// The description of this file type.
        /// </summary>
        public override LocalizableString Description
        {
            get
            {
                // The resource string names the assembly, the resources class and the key;
                // renaming any of them breaks the lookup.
                return new LocalizableString("assembly://Garletor.FileTypeSupport.Native.Xml.WinUI_1_2/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/FileTypeCreator_NewEmbeddedContent_FileTypeName");
            }
        }

        /// <summary>
        /// The template component builder that was used for this file type. This returned component
        /// builder must at least have Text Units as runtime content types and Extraction and Generation
        /// steps.
        /// </summary>
        public override IFileTypeComponentBuilder TemplateComponentBuilder
        {
            get
            {
                // A new builder is returned on every read, so callers never share state through
                // this property.
                return new NewEmbeddedContentTemplateXmlFilterComponentBuilder();
            }
        }

        /// <summary>
        /// Called when the user wants to create a new file type, creating wizard pages to initialize the
        /// created file types by the wizard page controls. There must be at least one page returned here,
        /// and the controls each page point to must implement <see cref="IFileTypeDefinitionConfiguringControl"/>.
        /// These pages will be added at the end of the wizard when creating a new file type in the 3rd party
        /// STUDIO plugin.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle.</param>
        /// <returns>An enumeration of wizard pages.</returns>
        public override IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle)
        {
            // One ImportRulesControl instance is shared with the parser rules and file detection
            // pages, so all three pages see the settings imported on the first page; creating a
            // separate instance per page would lose that link.
            ImportRulesControl importRulesControl = new ImportRulesControl(settingsBundle);

            // Page order matters: import comes first because the later two pages take the import
            // control as input, then parser rules, then file detection.
            List<FileTypeCreatorWizardPage> pages = new List<FileTypeCreatorWizardPage>()
            {
                new FileTypeCreatorWizardPage("XmlWizard_Import",
                                              XmlFilterResources.WizardCreateNew_SettingsImportName, 
                                              XmlFilterResources.WizardCreateNew_SettingsImportDesc,
                                              "Create_File_Type_Wizard_XML_Settings_Import", 
                                              importRulesControl),
                new FileTypeCreatorWizardPage("XmlWizard_ParserRules", 
                                              XmlFilterResources.WizardCreateNew_ParserRulesName, 
                                              XmlFilterResources.WizardCreateNew_ParserRulesDesc, 
                                              "Create_File_Type_Wizard_Parser_Rules", 
                                              new XmlParserRulesOptionsControl(settingsBundle, importRulesControl)),
                new FileTypeCreatorWizardPage("XmlWizard_FileSniffer",
                                              XmlFilterResources.WizardCreateNew_FileSnifferName, 
                                              XmlFilterResources.WizardCreateNew_FileSnifferDesc,
                                              "Create_File_Type_Wizard_File_Detection", 
                                              new FileSnifferOptionsControl(settingsBundle, importRulesControl))
            };
            return pages;
        }
    }
}
