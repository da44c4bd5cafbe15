using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    /// <summary>
    /// Keeps the text of the current level of the current abstract number ("lvlText") and where
    /// its tag sits, so the writer can put the translated level text back.
    /// </summary>
    internal class LevelTextInAbstractNumberRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingContext;

        public LevelTextInAbstractNumberRoute(NumberingParserContext numberingContext)
        {
            _numberingContext = numberingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("lvlText");
        }

        public void Handle(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            if (value.IsNullOrWhiteSpace())
            {
                return;
            }

            var currentLevel = _numberingContext.CurrentAbstractNumber.CurrentLevel;
            currentLevel.Text = value;
            currentLevel.LvlTextTagPosition = entity.Position;
        }
    }
}
