/*
 * Describes an XML file type creator: a localizable description, a template component builder and
 * the wizard pages for making a new XML file type. CreateWizardPages builds one ImportRulesControl
 * first and hands that same instance to the parser rules page and the file detection page, so all
 * three pages share it.
 */
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Filters;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Native.Xml.WinUI.Properties;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeCreator]
    public class XmlFileTypeCreator : FileTypeCreator
    {
        public override LocalizableString Description
        {
            get
            {
                // The string names an assembly, a resources class and a resource key, in that
                // order.
                return new LocalizableString(
                    "assembly://Garletor.FileTypeSupport.Native.Xml.WinUI_1_2/Garletor.FileTypeSupport.Native.Xml.WinUI.Properties.Resources/FileTypeCreator_FileTypeName");
            }
        }

        public override IFileTypeComponentBuilder TemplateComponentBuilder
        {
            // Each read of this property returns a new builder instance.
            get { return new TemplateXmlFilterComponentBuilder(); }            
        }

        public override IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(Core.Settings.ISettingsBundle settingsBundle)
        {
            // This must be created before the other two pages, because both take this instance in
            // their constructors.
            ImportRulesControl importRulesControl = new ImportRulesControl(settingsBundle);

            List<FileTypeCreatorWizardPage> pages = new List<FileTypeCreatorWizardPage>();
            // The page arguments are an identifier, a localized name, a localized description, a
            // string key and the control shown on the page.
            pages.Add(new FileTypeCreatorWizardPage(
                "XmlWizard_Import",
                XmlFilterResources.WizardCreateNew_SettingsImportName,
                XmlFilterResources.WizardCreateNew_SettingsImportDesc,
                "Create_File_Type_Wizard_XML_Settings_Import",
                importRulesControl
                 ));
            pages.Add(new FileTypeCreatorWizardPage(
                            "XmlWizard_ParserRules",
                            XmlFilterResources.WizardCreateNew_ParserRulesName,
                            XmlFilterResources.WizardCreateNew_ParserRulesDesc,
                            "Create_File_Type_Wizard_Parser_Rules",
                            new XmlParserRulesOptionsControl(settingsBundle,importRulesControl)
                            ));
            pages.Add(new FileTypeCreatorWizardPage(
                "XmlWizard_FileSniffer",
                XmlFilterResources.WizardCreateNew_FileSnifferName,
                XmlFilterResources.WizardCreateNew_FileSnifferDesc,
                "Create_File_Type_Wizard_File_Detection",
                new FileSnifferOptionsControl(settingsBundle, importRulesControl)
                ));
            // The list holds the import, parser rules and file detection pages, in the order they
            // were added.
            return pages;
        }
    }
}
