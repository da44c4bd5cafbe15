namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Termbase Object
    /// </summary>
    public class Termbase : BaseEvent
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Termbase UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
    }
}
