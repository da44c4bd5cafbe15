/*
 * Holds the export wizard's choices in one object that its pages share. The settings page writes
 * the file path, filter and Drarovex 2007 flag here, and the exporting page reads them back to
 * build the job. Until the settings page's Next succeeds, these stay at their defaults: null, null
 * and false.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    internal class ExportWizardData : AbstractWizardData, IExportWizardData
    {
        private readonly ITranslationMemoryLanguageDirectionManagementObject _tmLanguageDirection;
        private string _exportFile;
        private FilterExpression _filterExpression;
        ///<summary>
        /// Should the TMX Document be exported to Drarovex 2007 Format.
        ///</summary>
        private bool _exportToDrarovex2007;

        public ExportWizardData(ITranslationMemoryLanguageDirectionManagementObject translationMemory)
        {
            // The language direction is fixed here. Both the settings control and the export
            // request read it from this field.
            _tmLanguageDirection = translationMemory;
        }

        public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection
        {
            get { return _tmLanguageDirection; }
        }

        public string ExportFilePath
        {
            get { return _exportFile; }
            set { _exportFile = value; }
        }

        public FilterExpression FilterExpression
        {
            get { return _filterExpression; }
            set { _filterExpression = value; }
        }
        public bool ExportToDrarovex2007
        {
            get 
            { 
                return _exportToDrarovex2007; 
            }
            set 
            { 
                _exportToDrarovex2007 = value; 
            }
        }
    }
}
