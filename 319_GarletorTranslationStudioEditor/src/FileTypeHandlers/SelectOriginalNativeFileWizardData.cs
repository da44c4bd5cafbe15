/*
 * Wizard data holding a starting directory and a native file name, both fixed at construction.
 * OriginalNativeFilePath is the only property that can be set from outside.
 */
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.Editor.FileTypeHandlers
{
    public class SelectOriginalNativeFileWizardData : AbstractWizardData
    {
        public SelectOriginalNativeFileWizardData(string initialDirectory, string originalNativeFileNameFromTTXFile)
        {
            InitialDirectory = initialDirectory;
            OriginalNativeFileNameFromTTXFile = originalNativeFileNameFromTTXFile;
        }

        public string InitialDirectory { get; private set; }

        public string OriginalNativeFileNameFromTTXFile { get; private set; }

        /// <summary>
        /// The constructor leaves this null until some caller assigns it.
        /// </summary>
        public string OriginalNativeFilePath { get; set; }
    }
}
