/*
 * Main-TM variant of the update content processor: the translation hash is kept in the origin's
 * OriginalTranslationHash string and exchanged as an Int32, and usage counts may be incremented.
 * The base class calls these overrides.
 */
using System;

using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    internal class UpdateMasterTmContentProcessor : AbstractUpdateTmContentProcessor
    {
        public UpdateMasterTmContentProcessor( ILanguageDirection languageDirection,
                                              ProjectCascade cascade,
                                              TranslationMemoryUpdateTaskSettings updateTaskSettings )
            : base( languageDirection, cascade, updateTaskSettings )
        {
        }

        protected override int GetTranslationHash( ITranslationOrigin translationOrigin )
        {
            // A null origin or a null or empty hash gives 0; any other text must parse as a
            // decimal Int32, e.g. "-15" gives -15, or Convert.ToInt32 throws.
            if ( translationOrigin != null && !string.IsNullOrEmpty( translationOrigin.OriginalTranslationHash ) )
            {
                return ( Convert.ToInt32( translationOrigin.OriginalTranslationHash ) );
            }

            return 0;
        }

        protected override void SetTranslationHash( ITranslationOrigin translationOrigin, string hashValue )
        {
            if ( translationOrigin == null )
            {
                return;
            }

            // Writes only when the value changes.
            if ( translationOrigin.OriginalTranslationHash != hashValue )
            {
                translationOrigin.OriginalTranslationHash = hashValue;
            }
        }

        /// <summary>
        /// Always true here; the project TM processor does not override this.
        /// </summary>
        protected override bool CanIncrementUsageCount()
        {
            return true;
        }
    }
}
