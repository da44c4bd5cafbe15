/*
 * Copies the tag text of entities into the parser context's SdtContentOpeningXml buffer while a
 * save flag is on. The flag starts on, turns off at any w:p or w:sdt entity, and turns back on at
 * w:sdtContent, which itself is never saved.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    internal class SaveSdtContentOpeningXmlRoute
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        /// <summary>
        /// This flag belongs to the route instance and is not reset by the context's PushState or
        /// PopState.
        /// </summary>
        private bool _saveEntities;

        public SaveSdtContentOpeningXmlRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
            _saveEntities = true;
        }

        public void Handle(Entity entity)
        {
            if (HasToSaveEntity(entity.Name))
            {
                _contentControlParserContext.SdtContentOpeningXml.Append(entity.ToTagContent());
            }
        }

        /// <summary>
        /// Order matters: w:p and w:sdt turn saving off before the final return, so they are never
        /// saved themselves. For example, the sequence w:sdtContent, w:rPr, w:p saves only w:rPr.
        /// </summary>
        private bool HasToSaveEntity(string entityName)
        {
            if (entityName == "w:p" || entityName == "w:sdt")
            {
                _saveEntities = false;
            }

            if (entityName == "w:sdtContent")
            {
                _saveEntities = true;
                return false;
            }

            return _saveEntities;
        }
    }
}
