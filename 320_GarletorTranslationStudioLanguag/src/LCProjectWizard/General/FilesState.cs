/*
 * Bit flags, so both states together give the value 3.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General
{
    [Flags]
    public enum FilesState
    {
        NewFilesAdded = 1,
        HasExistingFiles = 2
    }
}
