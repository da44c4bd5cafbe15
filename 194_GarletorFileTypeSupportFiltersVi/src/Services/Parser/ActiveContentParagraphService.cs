/*
 * Chooses which side of a paragraph unit the writer reads. It returns the target paragraph when
 * the output file properties restrict content to Target, and the source paragraph for any other
 * restriction.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class ActiveContentParagraphService
    {
        /// <summary>
        /// This is invoked on every call, so the restriction is read when a paragraph is requested
        /// rather than when the service is built.
        /// </summary>
        private readonly Func<INativeOutputFileProperties> _nativeOutputFileProperties;

        public ActiveContentParagraphService(Func<INativeOutputFileProperties> nativeOutputFileProperties)
        {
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
            return _nativeOutputFileProperties().ContentRestriction == ContentRestriction.Target;
        }
    }
}
