/*
 * Maps a translation memory path to a facade by its lower-cased file extension. The Sdltm type
 * gets an SdltmTranslationMemoryFacade built with the translation provider service, while plain
 * and gzipped TMX both get a TmxTranslationMemoryFacade. The validator checks that the path is set
 * and the file exists before running the same extension check. It adds a SQLite path check only
 * for Sdltm files.
 */
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    /// <summary>
    /// Creates an <see cref="ITranslationMemoryFacade"/> object from a translation memory path.
    /// </summary>
    internal class TranslationMemoryFacadeFactory : ITranslationMemoryFacadeFactory
    {
        public enum TranslationMemoryType
        {
            /// <summary>
            /// NotSupported is the zero value and is returned for a null path or any extension that
            /// does not match.
            /// </summary>
            NotSupported = 0,
            Sdltm = 1,
            Tmx = 2,
            TmxGz = 3
        }

        private readonly ITranslationProviderService _factory;

        public TranslationMemoryFacadeFactory(ITranslationProviderService translationProviderService)
        {
            _factory = translationProviderService;
        }

        public ITranslationMemoryFacade CreateTranslationMemoryFacade(string translationMemoryFilePath)
        {
            var type = GetTranslationMemoryType(translationMemoryFilePath);
            switch (type)
            {
                case TranslationMemoryType.Sdltm:
                    return new SdltmTranslationMemoryFacade(translationMemoryFilePath, _factory);

                case TranslationMemoryType.Tmx:
                case TranslationMemoryType.TmxGz:
                    return new TmxTranslationMemoryFacade(translationMemoryFilePath);
            }

            // Reached for NotSupported, so callers get null rather than an exception for an
            // unknown extension.
            return null;
        }

        public bool IsTranslationMemoryFilePathValid(string translationMemoryFilePath, out string invalidMessage)
        {
            // The checks run in order and stop at the first failure, each setting its own message.
            // On success the message is null.
            if (string.IsNullOrEmpty(translationMemoryFilePath))
            {
                invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSpecified;
                return false;
            }

            if (!File.Exists(translationMemoryFilePath))
            {
                invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotFound;
                return false;
            }

            var type = GetTranslationMemoryType(translationMemoryFilePath);
            if (type == TranslationMemoryType.NotSupported)
            {
                invalidMessage = StringResources.GenerateAutoSuggestDictionaryWizardData_TranslationMemoryFilePath_NotSupported;
                return false;
            }

            string validationMsg;
            // The SQLite path check applies only to Sdltm files; TMX files pass once they exist
            // and have a known extension.
            if (type == TranslationMemoryType.Sdltm && !Validation.IsValidSQLitePath(translationMemoryFilePath, out validationMsg))
            {
                invalidMessage = validationMsg;
                return false;
            }

            invalidMessage = null;
            return true;
        }

        private TranslationMemoryType GetTranslationMemoryType(string translationMemoryFilePath)
        {
            if (translationMemoryFilePath != null)
            {
                // Only the path is lower-cased before matching. The Sdltm extension is tested
                // first, then TMX, then gzipped TMX, and the first match wins.
                var translationMemoryFilePathLower = translationMemoryFilePath.ToLower();
                if (translationMemoryFilePathLower.EndsWith(FileTypes.TranslationMemoryFileExtension))
                {
                    return TranslationMemoryType.Sdltm;
                }
                if (translationMemoryFilePathLower.EndsWith(FileTypes.TranslationMemoryTmxFileExtension))
                {
                    return TranslationMemoryType.Tmx;
                }
                if (translationMemoryFilePathLower.EndsWith(FileTypes.TranslationMemoryTmxGzFileExtension))
                {
                    return TranslationMemoryType.TmxGz;
                }
            }

            return TranslationMemoryType.NotSupported;
        }
    }
}
