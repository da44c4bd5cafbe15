/*
 * Chooses which side of a paragraph unit to read: the target paragraph when the native output
 * properties ask for target content replacement, otherwise the source.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class ActiveContentParagraphService
    {
        private readonly Func<INativeOutputFileProperties> _nativeOutputFileProperties;

        public ActiveContentParagraphService(Func<INativeOutputFileProperties> nativeOutputFileProperties)
        {
            // The delegate runs on every call, so each check sees the output properties as they
            // are at that moment.
            _nativeOutputFileProperties = nativeOutputFileProperties;
        }

        public virtual IParagraph GetActiveParagraph(IParagraphUnit paragraphUnit)
        {
            if (!IsTargetContentRestriction())
            {
                return paragraphUnit.Source;
            }

            return paragraphUnit.Target;
        }

        private bool IsTargetContentRestriction()
        {
            return _nativeOutputFileProperties().ContentRestriction == ContentRestriction.TargetContentReplacement;
        }
    }
}
