namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Translation Memory
    /// </summary>
    public class TranslationMemory : BaseEvent
    {
        /// <summary>
        /// TranslationMemory UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
    }
}
