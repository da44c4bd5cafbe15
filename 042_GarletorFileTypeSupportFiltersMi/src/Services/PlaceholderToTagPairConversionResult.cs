/*
 * Carries a converted tag pair together with the index of its start tag.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// This structure is a DTO.
    /// </summary>
    internal struct PlaceholderToTagPairConversionResult
    {
        private readonly int _startTagIndex;
        private readonly ITagPair _tagPair;

        public int StartTagIndex
        {
            get { return _startTagIndex; }
        }

        public ITagPair TagPair
        {
            get { return _tagPair; }
        }

        /// <summary>
        /// Both fields are readonly, so the values are fixed once set here, and a default instance
        /// holds index 0 and a null pair.
        /// </summary>
        public PlaceholderToTagPairConversionResult(int startTagIndex, ITagPair tagPair)
        {
            _startTagIndex = startTagIndex;
            _tagPair = tagPair;
        }
    }
}
