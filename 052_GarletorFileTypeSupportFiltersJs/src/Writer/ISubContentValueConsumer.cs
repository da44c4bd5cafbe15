/*
 * One-method contract for receiving translated JSON tokens one at a time.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal interface ISubContentValueConsumer
    {
        void Consume(TranslatedJsonToken translatedJsonToken);
    }
}
