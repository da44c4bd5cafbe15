/*
 * Exposes file extensions and file dialog filters for the file kinds the project API handles, each
 * taken from FileTypesResources. Most members are get-only properties that read the resource on
 * every access. TemplateAndProjectFileFilter is the exception: it is an auto-property captured
 * once by the static initializer, so it keeps the value it had when the class was first used.
 * Extension and filter properties come in pairs per file kind, and a few filters combine several
 * translation memory formats.
 */
namespace Garletor.ProjectApi
{
    public static class FileTypes
    {
        public static string AllFilesFilter { get { return FileTypesResources.AllFilesFilter; } }
        public static string ErrorFilesFilter { get { return FileTypesResources.ErrorFilesFilter; } }
        
        public static string ProjectFileExtension { get { return FileTypesResources.ProjectFileExtension; } }
        public static string ProjectFileFilter { get { return FileTypesResources.ProjectFileFilter; } }
        /// <summary>
        /// Evaluated once when the type initializes, unlike its neighbours, so a later change in
        /// the resource's value is not seen here.
        /// </summary>
        public static string TemplateAndProjectFileFilter { get; } = FileTypesResources.TemplateOrProjectFileFilter;

        public static string TemplateFileExtension { get { return FileTypesResources.TemplateFileExtension; } }
        public static string TemplateFileFilter { get { return FileTypesResources.TemplateFileFilter; } }

        public static string TermbaseFileExtension { get { return FileTypesResources.TermbaseFileExtension; } }
        public static string TermbaseFileFilter { get { return FileTypesResources.TermbaseFileFilter; } }

        public static string TranslationMemoryFileExtension { get { return FileTypesResources.TranslationMemoryFileExtension; } }
        public static string TranslationMemoryFileFilter { get { return FileTypesResources.TranslationMemoryFileFilter; } }

        public static string TranslationMemoryTmxFileExtension { get { return FileTypesResources.TranslationMemoryTmxFileExtension; } }
        public static string TranslationMemoryTmxFileFilter { get { return FileTypesResources.TranslationMemoryTmxFileFilter; } }

        public static string TranslationMemoryTmxGzFileExtension { get { return FileTypesResources.TranslationMemoryTmxGzFileExtension; } }
        public static string TranslationMemoryTmxGzFileFilter { get { return FileTypesResources.TranslationMemoryTmxGzFileFilter; } }

        public static string TranslationMemoryTmxAndTmxGzFileFilter { get { return FileTypesResources.TranslationMemoryTmxAndTmxGzFileFilter; } }
        public static string TranslationMemorySdltmAndTmxFileFilter { get { return FileTypesResources.TranslationMemorySdltmAndTmxFileFilter; } }
        public static string TranslationMemoryAllFileFilter { get { return FileTypesResources.TranslationMemoryAllFileFilter; } }

        public static string ProjectPackageFileExtension { get { return FileTypesResources.ProjectPackageFileExtension; } }
        public static string ProjectPackageFileFilter { get { return FileTypesResources.ProjectPackageFileFilter; } }

        public static string ReturnPackageFileExtension { get { return FileTypesResources.ReturnPackageFileExtension; } }
        public static string ReturnPackageFileFilter { get { return FileTypesResources.ReturnPackageFileFilter; } }

        public static string BilingualFileMapFileExtension { get { return FileTypesResources.BilingualFileMapFileExtension; } }
        public static string BilingualFileMapFileFilter { get { return FileTypesResources.BilingualFileMapFileFilter; } }
        /// <summary>
        /// Expression-bodied, but like the block-bodied getters above, these read the resource on
        /// each access.
        /// </summary>
        public static string AutoSuggestDictionaryFileExtension => FileTypesResources.AutoSuggestDictionaryFileExtension;
        public static string AutoSuggestDictionaryFileFilter => FileTypesResources.AutoSuggestDictionaryFileFilter;
    }
}
