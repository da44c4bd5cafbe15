using System;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a TXT to TMW converter.
    /// </summary>
    public interface IWorkbenchTxtConverter
    {
        /// <summary>
        /// Converts an exported Workbench translation memory in text format to a .tmw file format.
        /// </summary>
        /// <param name="inputWorkbenchTxtFilePath">The input path to the exported Workbench translation memory.</param>
        /// <param name="outputTmwFilePath">The destination path of the .tmw file.</param>
        void Convert(string inputWorkbenchTxtFilePath, string outputTmwFilePath);
    }
}
