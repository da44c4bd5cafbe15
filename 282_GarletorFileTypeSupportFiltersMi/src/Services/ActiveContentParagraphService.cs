/*
 * Chooses which side of a paragraph unit, target or source, the writer outputs, based on the
 * content restriction of the native output file properties.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ActiveContentParagraphService
    {
        private readonly Func<INativeOutputFileProperties> _nativeOutputFileProperties;

        /// <summary>
        /// The properties are fetched through the delegate on every call, so the choice follows the
        /// output settings current at that time, not those at construction.
        /// </summary>
        public ActiveContentParagraphService(Func<INativeOutputFileProperties> nativeOutputFileProperties)
        {
            _nativeOutputFileProperties = nativeOutputFileProperties;
        }

        public virtual IParagraph GetActiveParagraph(IParagraphUnit paragraphUnit)
        {
            return IsTargetContentRestriction() ?
                        paragraphUnit.Target :
                        paragraphUnit.Source;
        }

        /// <summary>
        /// Falls back to the source when target output is requested but the target text is empty or
        /// whitespace only; for example, a target of three spaces yields the source.
        /// </summary>
        public virtual IParagraph GetNonEmptyActiveParagraph(IParagraphUnit paragraphUnit)
        {
            return IsTargetContentRestriction() && !IsEmptyTargetContent(paragraphUnit) ?
                paragraphUnit.Target :
                paragraphUnit.Source;
        }

        private bool IsTargetContentRestriction()
        {
            return _nativeOutputFileProperties.Invoke().ContentRestriction
                   == ContentRestriction.TargetContent;
        }

        private static bool IsEmptyTargetContent(IParagraphUnit paragraphUnit)
        {
            var paragraphText = paragraphUnit.Target.ToString();
            return string.IsNullOrEmpty(paragraphText.Trim());
        }
    }
}
