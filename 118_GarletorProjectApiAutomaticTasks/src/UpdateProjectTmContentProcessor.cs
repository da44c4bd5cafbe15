/*
 * Project-TM variant of the update content processor: the hash is stored under the origin's
 * "GARLETOR:ProjectTranslationHash" metadata key, and reading falls back to
 * OriginalTranslationHash when that value is null or empty, so the main-TM hash field is never
 * overwritten.
 */
using System;

using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    internal class UpdateProjectTmContentProcessor : AbstractUpdateTmContentProcessor
    {
        public UpdateProjectTmContentProcessor( ILanguageDirection languageDirection,
                                               ProjectCascade cascade,
                                               TranslationMemoryUpdateTaskSettings updateTaskSettings )
            : base( languageDirection, cascade, updateTaskSettings )
        {
        }

        protected override int GetTranslationHash( ITranslationOrigin translationOrigin )
        {
            if ( translationOrigin == null )
            {
                return 0;
            }

            string projectHash = translationOrigin.GetMetaData( "GARLETOR:ProjectTranslationHash" );
            // E.g. a metadata value of "42" gives 42 whatever the original hash holds; with no
            // metadata value the original hash is used instead.
            string hashValue = !string.IsNullOrEmpty( projectHash ) ? projectHash : translationOrigin.OriginalTranslationHash;
            // A null string converts to 0; other non-numeric or out-of-range text makes
            // Convert.ToInt32 throw.
            return ( Convert.ToInt32( hashValue ) );
        }

        protected override void SetTranslationHash( ITranslationOrigin translationOrigin, string hashValue )
        {
            if ( translationOrigin == null )
            {
                return;
            }

            translationOrigin.SetMetaData( "GARLETOR:ProjectTranslationHash", hashValue );
        }
    }
}
