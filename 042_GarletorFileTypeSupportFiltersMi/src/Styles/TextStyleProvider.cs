using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Styles
{
    /// <summary>
    /// What the character style of a run's content formatting (its rStyle) says about its text.
    /// </summary>
    internal class TextStyleProvider
    {
        private const string RunStyleKey = "rStyle";

        private readonly StyleContext _styleContext;

        public TextStyleProvider(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        /// <summary>
        /// The name of the tag pair's character style; null when it has none.
        /// </summary>
        public virtual string GetStyleNameFromTagPair(ITagPair tagPair)
        {
            var styleId = tagPair.StartTagProperties.GetMetaData(RunStyleKey);
            return string.IsNullOrEmpty(styleId) ? null : _styleContext.GetStyleName(styleId);
        }

        public virtual bool TagPairHasHiddenPropertyInStyle(ITagPair tagPair)
        {
            var styleId = tagPair.StartTagProperties.GetMetaData(RunStyleKey);
            return !string.IsNullOrEmpty(styleId) && _styleContext.StyleContainsHiddenPropertyWithTrueValue(styleId);
        }

        public virtual bool TagPairHasNtsPropertyInStyle(ITagPair tagPair)
        {
            var styleId = tagPair.StartTagProperties.GetMetaData(RunStyleKey);
            return !string.IsNullOrEmpty(styleId) && _styleContext.StyleContainsNtsPropertyWithTrueValue(styleId);
        }
    }
}
