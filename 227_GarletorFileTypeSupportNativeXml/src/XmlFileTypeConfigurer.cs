/*
 * Extends the XML create-file-type wizard with three extra pages, for settings import, parser
 * rules and file detection. Each page is tied to its own control and help key, and then the base
 * configurer does the rest.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.AdministrationUI;
using Garletor.FileTypeSupport.Framework.AdministrationApi;


namespace Garletor.FileTypeSupport.Native.Xml
{
    public class XmlFileTypeConfigurer : WizardFileTypeConfigurer
    {
        public XmlFileTypeConfigurer()
        {
        }

        /// <summary>
        /// The three pages are registered before delegating, and every call registers all three
        /// again.
        /// </summary>
        public override bool Configure(IFilterDefinitionAdministrator filterDefinitionAdministrator, List<IFilterDefinitionAdministrator> filterDefinitionAdministratorList, ref string proposedFileName)
        {
            AddAdditionalPage("XmlWizard_Import",
                XmlFilterResources.WizardCreateNew_SettingsImportName,
                XmlFilterResources.WizardCreateNew_SettingsImportDesc,
                "Create_File_Type_Wizard_XML_Settings_Import",
                new ImportRulesControl());


            AddAdditionalPage("XmlWizard_ParserRules",
                XmlFilterResources.WizardCreateNew_ParserRulesName,
                XmlFilterResources.WizardCreateNew_ParserRulesDesc,
                "Create_File_Type_Wizard_Parser_Rules",
                new XmlParserRulesOptionsControl(false));

            AddAdditionalPage("XmlWizard_FileSniffer",
              XmlFilterResources.WizardCreateNew_FileSnifferName,
              XmlFilterResources.WizardCreateNew_FileSnifferDesc,
              "Create_File_Type_Wizard_File_Detection",
              new FileSnifferOptionsControl());

            // The base result is returned unchanged. proposedFileName is passed by reference, so
            // any value the base assigns reaches the caller.
            return base.Configure(filterDefinitionAdministrator, filterDefinitionAdministratorList, ref proposedFileName);
        }
    }
}
