/*
 * Writes a translated sub-content token back into the JSON by passing its path and content to the
 * shared JsonTokenUpdater.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal class SubContentValueConsumer : ISubContentValueConsumer
    {
        private readonly JsonTokenUpdater _jsonTokenUpdater;

        public SubContentValueConsumer(JsonTokenUpdater jsonTokenUpdater)
        {
            _jsonTokenUpdater = jsonTokenUpdater;
        }

        public void Consume(TranslatedJsonToken translatedJsonToken)
        {           
            _jsonTokenUpdater.UpdateJson(translatedJsonToken.JsonPath, translatedJsonToken.Content);            
        }
    }
}
