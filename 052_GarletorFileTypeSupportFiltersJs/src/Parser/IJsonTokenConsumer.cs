/*
 * Contract for a component that is handed JSON tokens one at a time.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Parser
{
    internal interface IJsonTokenConsumer
    {
        void ReceiveToken(JsonToken jsonToken);
    }
}
