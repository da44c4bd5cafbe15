using System;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// A database server that holds translation memory containers, with the account used to reach it.
    /// </summary>
    public class RestDatabaseServer
    {
        public Guid DatabaseServerId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Host { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string OwnerId { get; set; }
        public string Location { get; set; }
    }
}
