namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Base Event Object
    /// </summary>
    public class BaseEvent
    {
    }
}
