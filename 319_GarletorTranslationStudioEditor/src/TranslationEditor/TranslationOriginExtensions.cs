using System;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public static class TranslationOriginExtensions
    {
        public static void SetHash(this ITranslationOrigin origin, string translationHash)
        {           
            // The hash is stored on the origin itself, and the older metadata key is dropped so
            // only this one value is read.
            origin.OriginalTranslationHash = translationHash;

            // old way of setting the translation hash, remove this metadata since we want to track this solely
            // on the translation origin
            origin.RemoveMetaData("GARLETOR:ProjectTranslationHash");
        }

        public static void SetTranslationMetaData(this ITranslationOrigin origin, string originType, Core.Globalization.ConfirmationLevel oldConfirmationLevel,
            Core.Globalization.ConfirmationLevel newConfirmationLevel, string userId)
        {
            if (origin == null)
            {
                return;
            }

            // Any other origin type leaves the metadata untouched, so created and modified stamps
            // are only written for these four.
            if (originType != "interactive" && originType != "source" && originType != "auto-aligned" && originType != "unknown")
            {
                return;
            }
            // we only want to track creation data on change much the same way we track translation hash changes
            if (oldConfirmationLevel != newConfirmationLevel && oldConfirmationLevel == Core.Globalization.ConfirmationLevel.Unspecified)
            {
                origin.SetMetaData("created_by", userId);
                origin.SetMetaData("created_on", ProjectUtil.FormatAsInvariantDateTime(DateTime.UtcNow));
            }

            // Modification is stamped on every accepted call, including the one that also stamps
            // creation.
            origin.SetMetaData("last_modified_by", userId);
            origin.SetMetaData("modified_on", ProjectUtil.FormatAsInvariantDateTime(DateTime.UtcNow));
        }
    }
}
