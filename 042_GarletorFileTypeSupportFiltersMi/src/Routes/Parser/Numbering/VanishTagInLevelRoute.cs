/*
 * Applies a w:vanish element found in a numbering level by setting the IsHidden flag on the
 * current level of the current abstract number.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class VanishTagInLevelRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingParserContext;

        public VanishTagInLevelRoute(NumberingParserContext numberingParserContext)
        {
            _numberingParserContext = numberingParserContext;
        }

        #region IRoute impl.	
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:vanish";
        }

        public void Handle(Entity entity)
        {
            _numberingParserContext.CurrentAbstractNumber.CurrentLevel.IsHidden = GetHiddenPropertyValue(entity);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// An empty w:val counts as hidden, as in a bare w:vanish element. Otherwise the level is
        /// hidden only when GetBooleanValue returns true, so any other result clears IsHidden even
        /// if it was set before.
        /// </summary>
        private static bool GetHiddenPropertyValue(Entity entity)
        {
            var vanishFalseAttribute = entity.GetAttributeByName("w:val");

            return vanishFalseAttribute.IsEmpty() || vanishFalseAttribute.GetBooleanValue() == true;
        }
        #endregion
    }
}
