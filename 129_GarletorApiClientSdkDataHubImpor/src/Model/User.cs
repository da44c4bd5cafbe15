namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// User Object
    /// </summary>
    public class User : BaseEvent
    {
        /// <summary>
        /// User UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Originating user name
        /// </summary>
        public string OriginatingUserName { get; set; }
        /// <summary>
        /// Account where the importer is installed
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// Full name of user
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// Email address
        /// </summary>
        public string Email { get; set; }
    }
}
